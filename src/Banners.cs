/*
 * Adds a standard StartAppWrapper banner at the bottom and a 3D one at the top, then draws a
 * full-width Back button; pressing it or releasing Escape removes both banners and loads scene 0.
 */
using UnityEngine;
using StartApp;

public class Banners : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Add one banner at the bottom and one at the top
		StartAppWrapper.addBanner (StartAppWrapper.BannerType.STANDARD, StartAppWrapper.BannerPosition.BOTTOM);
		StartAppWrapper.addBanner (StartAppWrapper.BannerType.THREED, StartAppWrapper.BannerPosition.TOP);
	}
	
	void OnGUI(){
		// Back button
		int buttonHeight = Screen.height / 5;
		// The button is one fifth of the screen high and spans from 2/5 to 3/5 of the height.
		Rect backRect = new Rect(0, 2 * buttonHeight, Screen.width, buttonHeight);
		GUIStyle backStyle = new GUIStyle(GUI.skin.button);
		if (Screen.orientation == ScreenOrientation.Portrait)
			backStyle.fontSize = Screen.width / 12;
		else
			backStyle.fontSize = Screen.height / 12;
			
			

		if (GUI.Button(backRect, "Back", backStyle)||Input.GetKeyUp(KeyCode.Escape)) {
			StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.TOP);
			StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.BOTTOM);
			Application.LoadLevel(0);
		}
	}
}

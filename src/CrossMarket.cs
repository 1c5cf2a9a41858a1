/*
 * Shows one clickable promo icon at a time from the parallel tex and links arrays, drawn by OnGUI
 * while the static show flag is set. ShowAd picks the entry from a counter kept in PlayerPrefs, so
 * the rotation carries on across launches. A click opens the link and advances the counter.
 */
using UnityEngine;

public class CrossMarket : MonoBehaviour
{
	private static CrossMarket instance;


	public static CrossMarket Instance {
		get{ return instance;}
	}

	void Awake()
	{
		instance = this;
	}

	public Texture2D[] tex;
	public string[] links;
	public int num;
	public Rect iconRect;
	public Rect iconRectBackground;
	public Texture2D currTex;
	public Texture2D backgroundTex;
	string link;
	public GUIStyle crossMarketStyle;

	static bool show=true;

	void Start () 
	{
		float w = Screen.width;
		float h = Screen.height;

		iconRect = new Rect((w*.04f),h*.25f,w*.15f,w*.15f);
		iconRectBackground = new Rect((w*.04f),h*.255f+w*.15f,w*.15f,w*.04f);

		ShowAd ();
	}

	public void ShowAd()
	{
		num = PlayerPrefs.GetInt ("crossmarketNum", 0);
		// Example: with three textures and a stored 5, 5 % 3 = 2 shows entry 2 and saves 3; links
		// needs at least as many entries as tex.
		num = num % tex.Length;
		currTex = tex [num];
		link = links [num];
		num++;

		PlayerPrefs.SetInt ("crossmarketNum", num);

		show = true;
	}

	public static void Hide()
	{
		show = false;
	}

	void Update () 
	{
	}

	void OnGUI ()
	{
		if (show) 
		{
			GUI.DrawTexture (iconRectBackground, backgroundTex);

			crossMarketStyle.normal.background = currTex;
			if(GUI.Button(iconRect,string.Empty,crossMarketStyle))
			{
				Application.OpenURL (link);
				ShowAd ();
			}
		}
	}
}

/*
 * At startup, starts looping music on the first audio source and restores a saved mute choice from
 * PlayerPrefs, showing the menu's sound-off button only when muted.
 */
using UnityEngine;

public class soundScript : MonoBehaviour
{
    private static soundScript soundInstance;
    public AudioSource[] gameAudio;
    public static soundScript SoundInstance
    {
        get { return soundInstance; }
    }

    void Awake()
    {
        soundInstance = this;
    }

    // Use this for initialization
    void Start()
    {
        gameAudio[0].Play();
        gameAudio[0].loop = true;
        // Hidden by default, so a first launch with no saved key keeps sound on.
        guiScript.GameMangInstance.soundOffbtnForMenu.SetActive(false);

        // A stored 0 leaves sound on; any other value mutes sources 0 and 1, so gameAudio needs
        // two entries.
        if (PlayerPrefs.HasKey("musicstate"))
        {
            if (PlayerPrefs.GetInt("musicstate") == 0)
            {
                guiScript.GameMangInstance.soundOffbtnForMenu.SetActive(false);
            }
            else
            {
                gameAudio[0].mute = true;
                gameAudio[1].mute = true;
                guiScript.GameMangInstance.soundOffbtnForMenu.SetActive(true);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    void SoundBtnFun()
    {
    }
}

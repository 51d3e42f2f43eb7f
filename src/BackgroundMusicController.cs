using UnityEngine;

/// <summary>
/// Plays the background music on its AudioSource, only while sound is on. MapMenus and
/// PlayerProfileMenu are prefab fields; when empty, the callers load the menus from Resources.
/// </summary>
public class BackgroundMusicController : MonoBehaviour
{
    public static BackgroundMusicController instance;

    public AudioClip BackgroundClip;
    public GameObject MapMenus;
    public GameObject PlayerProfileMenu;

    void Awake()
    {
        instance = this;
    }

    public void play()
    {
        if (ControllerScript.isSoundOn())
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void stop()
    {
        GetComponent<AudioSource>().Stop();
    }
}

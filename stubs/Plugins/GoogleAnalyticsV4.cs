// Stand-in for the Google Analytics plug-in. It is not the plug-in's code: nothing is sent; a logged
// screen is printed.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static GoogleAnalyticsV4 instance;

    void Awake() { instance = this; }

    public void LogScreen(string title) { Debug.Log("Analytics screen: " + title); }
}

/*
 * Shows hit-blood overlays through one shared instance. A display call waits 0.2 s, turns the
 * overlay on, then uses iTween to fade it to half alpha over 0.7 s. When the fade completes it
 * sets alpha back to 0 and turns the overlay off. The low-power overlay is only switched on and
 * off, with no fade.
 */
using UnityEngine;

public class InGameEffectsMenuManager : MonoBehaviour
{


    public GameObject ownPlayerBlood;
    public GameObject opponentPlayerBlood;
    public GameObject ownPlayerLowPowerBlood;

    /// <summary>
    /// The first instance to wake becomes the shared one and later copies destroy their own
    /// GameObject, so instance keeps pointing at the first.
    /// </summary>
    private static InGameEffectsMenuManager mInstance = null;

    public static InGameEffectsMenuManager instance
    {
        get { return mInstance; }
    }

    // Use this for initialization
    public void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
        else
        {
            Debug.Log("DESTROY");
            Destroy(gameObject);
        }
    }
    void Start()
    {

    }

    public void displayOwnPlayerBoold()
    {
        // Invoke finds the method by its string name, so renaming showOwnPlayerBoold would
        // silently stop the effect.
        Invoke("showOwnPlayerBoold", 0.2f);
    }

    private void showOwnPlayerBoold()
    {
        ownPlayerBlood.SetActive(true);
        // oncomplete names hideOwnPlayerBoold on this object, so the hide runs only after the 0.7
        // s fade finishes.
        iTween.FadeTo(ownPlayerBlood, iTween.Hash("alpha", 0.5f, "Time", 0.7f,
        "oncompletetarget", gameObject, "oncomplete", "hideOwnPlayerBoold"));
    }

    private void hideOwnPlayerBoold()
    {
        // Alpha goes back to 0 with zero time before deactivation, so a later show fades up from
        // transparent.
        iTween.FadeTo(ownPlayerBlood, iTween.Hash("alpha", 0, "Time", 0f));
        ownPlayerBlood.SetActive(false);
    }


    public void displayOpponentPlayerBoold()
    {
        Invoke("showOpponentPlayerBoold", 0.2f);
    }

    private void showOpponentPlayerBoold()
    {
        opponentPlayerBlood.SetActive(true);
        // Follows the same delayed show, fade and hide chain as the own-player overlay, using the
        // opponent object.
        iTween.FadeTo(opponentPlayerBlood, iTween.Hash("alpha", 0.5f, "Time", 0.7f,
        "oncompletetarget", gameObject, "oncomplete", "hideOpponentPlayerBoold"));
    }

    private void hideOpponentPlayerBoold()
    {
        iTween.FadeTo(opponentPlayerBlood, iTween.Hash("alpha", 0, "Time", 0f));
        opponentPlayerBlood.SetActive(false);
    }


    public void displayOwnLowPowerSprite()
    {
        ownPlayerLowPowerBlood.SetActive(true);
    }



    public void hideOwnLowPowerSprite()
    {
        ownPlayerLowPowerBlood.SetActive(false);
    }
}

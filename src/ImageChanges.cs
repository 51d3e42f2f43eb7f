/*
 * Swaps Rafree's sprite every half second between Empire[0] and Empire[1], and activates the
 * SwitchPlayerAvatarGlow object of ComboManager.Share on start.
 */
using UnityEngine;
using UnityEngine.UI;
public class ImageChanges : MonoBehaviour
{
    public Image Rafree;
    public Sprite[] Empire;
    private int i;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("EmpireChange", 0.5f, 0.5f);
        ComboManager.Share.SwitchPlayerAvatarGlow.gameObject.SetActive(true);
    }
    void EmpireChange()
    {
        // Resetting i once it passes 1 gives the sequence 0, 1, 0, 1, so Empire needs at least two
        // sprites.
        if (i > 1)
        {
            i = 0;
        }
        Rafree.sprite = Empire[i];
        i++;
    }
    // Update is called once per frame
    void Update() { }
}

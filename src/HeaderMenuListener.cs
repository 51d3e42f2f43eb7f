using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The header on top of the menus (tagged Header): the coins and the current fighter's avatar.
/// </summary>
public class HeaderMenuListener : MonoBehaviour
{
    public static HeaderMenuListener Share;

    public Text coinsLabel;
    public Image avatar;

    void Awake()
    {
        Share = this;
    }

    void Start()
    {
        updateCoins();
        ChangeAvatar();
    }

    public void updateCoins()
    {
        coinsLabel.text = "" + GameConstants.getCoins();
    }

    public void ChangeAvatar()
    {
        avatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" + (GameConstants.getCurrentPlayer() - 16));
    }
}

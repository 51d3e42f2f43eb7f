using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// On the object tagged UI: the banner, shown only while ads are on.
/// </summary>
public class AdController : MonoBehaviour
{
    public BannerView bannerView = new BannerView();

    public void ShowBannerAd()
    {
        if (GameConstants.shouldDisplayAds())
        {
            bannerView.Show();
        }
    }

    public void HideBannerAd()
    {
        bannerView.Hide();
    }
}

using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// On the object tagged UI. ChangeState shows the ad that AdConstants.currentState calls for: an
/// interstitial while ads are on, or a rewarded video whose reward unlocks the fighter picked in an
/// open profile menu, or else adds coins.
/// </summary>
public class AdManager : MonoBehaviour
{
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    void Awake()
    {
        interstitial = new InterstitialAd();
        rewardBasedVideo = new RewardBasedVideoAd();
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
    }

    public void ChangeState()
    {
        if (AdConstants.currentState == AdConstants.States.OnRewarded)
        {
            rewardBasedVideo.Show();
        }
        else if (GameConstants.shouldDisplayAds())
        {
            interstitial.Show();
        }
    }

    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        if (UserProfileData.Share != null)
        {
            UserProfileData.Share.UnlockUpdateThrougAdd();
            return;
        }
        GameConstants.updateCoins(GameConstants.getCoins() + AdConstants.rewardedVideoCoins);
        if (HeaderMenuListener.Share != null)
        {
            HeaderMenuListener.Share.updateCoins();
        }
    }
}

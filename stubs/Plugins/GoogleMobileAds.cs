// Stand-in for the Google Mobile Ads plug-in: a banner, an interstitial and a rewarded video. It is
// not the plug-in's code: there is no network and no account; nothing is shown but a printed line,
// and a rewarded video raises its reward at once, as if it had been watched to the end.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public bool isShowing { get; private set; }
        public void Show() { isShowing = true; Debug.Log("Ad: banner shown"); }
        public void Hide() { isShowing = false; Debug.Log("Ad: banner hidden"); }
    }

    public class InterstitialAd
    {
        public void Show() { Debug.Log("Ad: interstitial shown"); }
    }

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        public event EventHandler<Reward> OnAdRewarded;

        public void Show()
        {
            Debug.Log("Ad: rewarded video shown");
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}

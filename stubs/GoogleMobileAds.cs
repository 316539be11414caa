// Stand-in for the AdMob plug-in (GoogleMobileAds.Api, an ad service that can't be reached here):
// only what AdMobManager calls. A load is ready at once; Show prints that the video plays and raises
// the reward.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder { public AdRequest Build() { return new AdRequest(); } }
    }

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;
        bool m_Loaded;

        public void LoadAd(AdRequest request, string adUnitId) { m_Loaded = true; }

        public bool IsLoaded() { return m_Loaded; }

        public void Show()
        {
            Debug.Log("AdMob: rewarded video plays");
            m_Loaded = false;
            OnAdRewarded(this, new Reward());
        }
    }
}

/*
 * Loads a rewarded video when constructed and again after each reward. Showing plays the video if
 * one is loaded; otherwise it only starts a new load. A reward adds one heart to the shared Utill
 * and sets its adVideoShow flag.
 */
using GoogleMobileAds.Api;

public class AdMobManager
{
    RewardBasedVideoAd m_RewardVideo = RewardBasedVideoAd.Instance;

    public AdMobManager()
    {
        m_RewardVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        LoadRewardBasedVideo();
    }

    void LoadRewardBasedVideo()
    {
        m_RewardVideo.LoadAd(new AdRequest.Builder().Build(), "REWARD_VIDEO_UNIT_ID");
    }

    public void Show_RewardBasedVideo()
    {
        if (m_RewardVideo.IsLoaded())
            m_RewardVideo.Show();
        else
            LoadRewardBasedVideo();
    }

    // 보상: 하트 하나, 다음 영상 로드
    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Single<Utill>.ins.HartPoint += 1;
        Single<Utill>.ins.adVideoShow = true;
        LoadRewardBasedVideo();
    }
}

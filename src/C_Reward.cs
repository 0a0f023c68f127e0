/*
 * Wraps the Google Mobile Ads rewarded video singleton. f_Init subscribes the handlers once,
 * behind a static flag shared by every instance, and returns this component so the caller can keep
 * it. f_Load requests an ad for the first configured reward unit id. f_Show plays a loaded ad
 * after storing a key and value for the reward handler, or starts a load if none is ready. Closing
 * an ad requests the next one.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class C_Reward : MonoBehaviour
{
    #region Data
    static bool m_isInit = false;
    static RewardBasedVideoAd m_rewardBasedVideo = null;
    static string m_key;
    static int m_value;
    #endregion

    #region Methods

    /// <summary>
    /// Because all state is static, the subscribed handlers are those of the first instance to
    /// initialise; later calls only return the calling instance.
    /// </summary>
    public C_Reward f_Init()
    {
        if (!m_isInit)
        {
            m_rewardBasedVideo = RewardBasedVideoAd.Instance;

            m_rewardBasedVideo.OnAdLoaded += OnAdLoadedReward;
            m_rewardBasedVideo.OnAdFailedToLoad += OnAdFailedToLoadReward;
            m_rewardBasedVideo.OnAdOpening += OnAdOpeningReward;
            m_rewardBasedVideo.OnAdStarted += OnAdStartedReward;
            m_rewardBasedVideo.OnAdRewarded += OnAdRewardedReward;
            m_rewardBasedVideo.OnAdClosed += OnAdClosedReward;
            m_rewardBasedVideo.OnAdLeavingApplication += OnAdLeavingApplicationReward;
            m_isInit = true;
        }
        return this;
    }

    /// <summary>
    /// Builds the request with test device entries, a keyword, gender and birthday targeting, a
    /// child-directed flag set to false, and one extra.
    /// </summary>
    AdRequest f_CreateAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")       // Simulator.
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")  // My test device.
                                                                    // Keywords
                .AddKeyword("game")

    // Gender
                .SetGender(Gender.Male)

                // Specify the user birthday
                .SetBirthday(new System.DateTime(1985, 1, 1))

    // Tell the server to tag the request for age-appropriate ads treatment. Tag unnecessarily for test ads.
    .TagForChildDirectedTreatment(false)

                // Extras
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }

    public void f_Load()
    {
        if (m_isInit)
            m_rewardBasedVideo.LoadAd(f_CreateAdRequest(), NorraRen.C_YourData.mc_this.m_admobRewardId[0]);
    }

    public void f_Show(string _key, int _value)
    {
        if (m_isInit)
        {
            // When no ad is ready, the call only starts a load, and the caller must call f_Show
            // again later to play it.
            if (m_rewardBasedVideo.IsLoaded())
            {
                m_key = _key;
                m_value = _value;
                m_rewardBasedVideo.Show();
            }            
            else
                f_Load();
        }
            
    }
    #endregion
    #region HANDLER
    public void OnAdLoadedReward(object sender, System.EventArgs args)
    {
        Debug.Log("OnAdLoadedReward event received");
    }

    public void OnAdFailedToLoadReward(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("OnAdFailedToLoadReward event received with message: "
                         + args.Message);
    }

    public void OnAdOpeningReward(object sender, System.EventArgs args)
    {
        Debug.Log("OnAdOpeningReward event received");
    }

    public void OnAdStartedReward(object sender, System.EventArgs args)
    {
        Debug.Log("OnAdStartedReward event received");
    }

    public void OnAdClosedReward(object sender, System.EventArgs args)
    {
        Debug.Log("OnAdClosedReward event received");
        // Loads the next ad as soon as one closes, so a later f_Show can find it ready.
        f_Load();
    }

    public void OnAdRewardedReward(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        Debug.Log(
            "OnAdRewardedReward event received for "
                        + amount.ToString() + " " + type);
        if (m_key == "key_1")
        {
        }
        else if (m_key == "key_1")
        {
        }
    }

    public void OnAdLeavingApplicationReward(object sender, System.EventArgs args)
    {
        Debug.Log("OnAdLeavingApplicationReward event received");
    }
    #endregion
}

using UnityEngine;
using NorraRen;

/// <summary>
/// Persistent entry point for the ad plugin, reward, toast, store links and quit flow. The first
/// instance keeps itself across scenes.
/// </summary>
public class C_ManagerDradetec : MonoBehaviour
{
    #region Data
    private static C_ManagerDradetec mc_this;
    private static C_Reward mc_reward;
    #endregion

    #region Methods

    void Start()
    {
        f_Start();
    }
	public void f_Start()
    {
        // Only the first instance initialises; later copies from reloaded scenes are left alone.
        if (mc_this == null)
        {
            DontDestroyOnLoad(gameObject);
            mc_this = this;


            // C_YourData must be set before anything reads C_YourData.mc_this, such as
            // f_InitNorraRen or the reward load.
            this.GetComponent<C_YourData>().f_Init();
            f_InitNorraRen();
            mc_reward = GetComponent<C_Reward>().f_Init();
            this.GetComponentInChildren<C_PopUps>().f_Init();
        }
    }

    private void OnApplicationPause(bool _isPause)
    {
        // Forwards pause state to the native plugin; the bridge ignores it until the plugin is
        // initialised.
        C_JavaBridge.f_OnPause(_isPause);
    }

    /// <summary>
    /// Init plugin
    /// </summary>
    private static void f_InitNorraRen()
    {
        C_JavaBridge.f_InitPlugin(
            C_YourData.mc_this.m_admobInterId,
            C_YourData.mc_this.m_periodThroughWhichWeShowInter,
            C_YourData.mc_this.m_admobBannerId,
            (int)C_YourData.mc_this.m_posBanner //0 - top; 1 - bottom
        );
    }

    /// <summary>
    /// Show or hide the Banner
    /// </summary>
    /// <param name="_isHide"> Hide the Banner</param>
    public static void f_AdsBannerHide(bool _isHide)
    {
        C_JavaBridge.f_AdsBannerHide(_isHide);
    }

    /// <summary>
    /// On forbid show the Inter
    /// </summary>
    /// <param name="_isHide">Show the Inter</param>
    public static void f_AdsInterHide(bool _isHide)
    {
        C_JavaBridge.f_AdsInterHide(_isHide);
    }

    /// <summary>
    /// Принудительная загрузка межстраничной рекламы
    /// </summary>
    public static void f_InterShow()
    {
        C_JavaBridge.f_AdsInterShow();
    }

    /// <summary>
    /// Load the Reward
    /// </summary>
    public static void f_RewardLoad()
    {
        mc_reward.f_Load();
    }

    /// <summary>
    /// Show the Reward
    /// </summary>
    /// <param name="_key">the key through  which we receive</param>
    /// <param name="_value">amount way we receive</param>
    public static void f_RewardShow(string _key, int _value)
    {
        mc_reward.f_Show(_key, _value);
    }

    public static void f_ToastShow(string _message, int _duration)
    {
        C_JavaToast.f_ToastShow( _message,  _duration);
    }
    #endregion
    #region ON CLICK

    /// <summary>
    /// go to site with our games
    /// </summary>
    public static void f_GoTo_Site()
    {
        Application.OpenURL("http://games.example/game/" + f_GetPackageName());
    }

    /// <summary>
    /// Open our account
    /// </summary>
    public static void f_GoTo_MoreGames()
    {
        Application.OpenURL("market://search?q=pub:ExampleStudio");
    }

    /// <summary>
    /// Open play market tab with your game
    /// </summary>
    public static void f_GoTo_Rate()
    {
        Application.OpenURL("market://details?id=" + f_GetPackageName());
    }

    /// <summary>
    /// Get game number (version)
    /// </summary>
    public static string f_GetVersionName()
    {
        return Application.version;
    }

    /// <summary>
    /// Get package name
    /// </summary>
    public static string f_GetPackageName()
    {
        return Application.bundleIdentifier;
    }

    public static void f_AppExitTry()
    {
        C_PopUps.f_ShowDialogAppQuit();
    }
    #endregion

    public static void f_AppExit()
    {
        C_JavaBridge.f_QuitApp();
        // The native finish runs before Unity's quit so the plugin can close its activity.
        Application.Quit();
    }
}

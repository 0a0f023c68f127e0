using UnityEngine;

namespace NorraRen {
/// <summary>
/// Inspector-filled ad settings, reachable through mc_this once f_Init has run.
/// </summary>
public class C_YourData : MonoBehaviour
{
        #region ENUM
        public enum PosBanner { top, down };
        #endregion

        #region Data
        public static C_YourData mc_this;
    public PosBanner m_posBanner = PosBanner.down;  //default down 
    public string[] m_admobBannerId = { };      //your banner
    public string[] m_admobInterId = { };   //your inter
    /// <summary>
    /// Passed as is to the plugin as its interstitial period.
    /// </summary>
    public int m_periodThroughWhichWeShowInter;     // each occurrence how many we should show an ad?
    public string[] m_admobRewardId = { };          //your reward
    #endregion

    public void f_Init()
    {
        mc_this = this;
    }
}
}

/*
 * A static bridge to a native Android plugin object. On Android only, f_InitPlugin gets the
 * current Unity activity and passes it to the plugin's init method along with the interstitial
 * ids, interstitial period, banner ids and banner position, and keeps the returned object. Every
 * other method calls a static method through that object. If it is null, as it is whenever init
 * has not run, including off Android, each method does nothing or returns 0 or false.
 */
using UnityEngine;

namespace NorraRen
{
    public class C_JavaBridge
    {
        #region Data
        static AndroidJavaObject m_java;
        #endregion
        #region Init
        public static void f_InitPlugin(string[] _admobInterId, int _periodThroughWhichWeShowInter, string[] _admobBannerId, int _posBanner)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity");

                m_java = new AndroidJavaClass("com.yovostudio.plugin.DradetecSDKUnity").CallStatic<AndroidJavaObject>("fInit", activity, _admobInterId,   _periodThroughWhichWeShowInter, _admobBannerId, _posBanner);
            }
        }
        #endregion

        public static int f_GetBannerHeight()
        {
            if (m_java != null)
            {
                // CallStatic on the stored object invokes a static method of its Java class, so
                // the plugin method must be static.
                return m_java.CallStatic<int>("fGetBannerHeight");
            }
                
            else
                return 0;
        }

        public static void f_QuitApp()
        {
            if (m_java != null)
                m_java.CallStatic("fFinish");
        }

        public static void f_OnPause(bool _isPause)
        {
            if (m_java != null)
                m_java.CallStatic("fOnPause", _isPause);
        }

        public static bool f_IsPause(bool _isPause)
        {
            if (m_java != null)
                return m_java.CallStatic<bool>("fIsOnPause");
            else
                return false;
        }
        #region Banner
        public static void f_AdsBannerHide(bool _isHide)
        {
            if (m_java != null)
                m_java.CallStatic("fAdsBannerHide", _isHide);
        }
        #endregion
        #region Inter
        public static void f_AdsInterHide(bool _isHide)
        {
            if (m_java != null)
                m_java.CallStatic("fAdsInterHide", _isHide);
        }

        public static void f_AdsInterShow()
        {
            if (m_java != null)
                m_java.CallStatic("fShowInter");
        }

        #endregion
    }
}

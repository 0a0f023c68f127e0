// Stand-in for Unity's AndroidJavaClass / AndroidJavaObject and for the Android side behind them (the
// activity, the ads plugin, the toast and the dialog): not Unity and not the native code. Off Android
// they throw, as the JNI is missing there; on Android they answer by method and field name only and
// print what the native side would do. A dialog's answer comes back as a message the host sends.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private static bool _bannerHidden, _interForbidden, _paused;

        protected internal AndroidJavaObject()
        {
            if (Application.platform != RuntimePlatform.Android)
                throw new Exception("Java classes are only reachable on Android, not on " + Application.platform);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName != "currentActivity")
                throw new Exception("No static field " + fieldName);
            return (T) (object) new AndroidJavaObject();
        }

        public void CallStatic(string methodName, params object[] args) => Call(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => (T) Call(methodName, args);

        private static object Call(string method, object[] args)
        {
            switch (method)
            {
                case "fInit":
                    Native("ads plugin started: inter " + Ids(args[1]) + " every " + args[2] + ", banner " +
                           Ids(args[3]) + " at " + ((int) args[4] == 0 ? "top" : "bottom"));
                    return new AndroidJavaObject();
                case "fGetBannerHeight":
                    return _bannerHidden ? 0 : Screen.height / 12;
                case "fAdsBannerHide":
                    _bannerHidden = (bool) args[0];
                    Native(_bannerHidden ? "banner hidden" : "banner shown");
                    return null;
                case "fAdsInterHide":
                    _interForbidden = (bool) args[0];
                    Native(_interForbidden ? "interstitial forbidden" : "interstitial allowed");
                    return null;
                case "fShowInter":
                    Native(_interForbidden ? "interstitial not shown: forbidden" : "interstitial shown");
                    return null;
                case "fOnPause":
                    _paused = (bool) args[0];
                    Native(_paused ? "paused" : "resumed");
                    return null;
                case "fIsOnPause":
                    return _paused;
                case "fFinish":
                    Native("activity finished");
                    return null;
                case "fToastShow":
                    Debug.Log("[toast] " + args[1] + " (" + args[2] + ")");
                    return null;
                case "fShowDialog":
                    Debug.Log("[dialog] " + string.Join(" | ", args));
                    return null;
                default:
                    throw new Exception("No static method " + method);
            }
        }

        private static string Ids(object ids) => "[" + string.Join(", ", (string[]) ids) + "]";

        private static void Native(string what) => Debug.Log("[native] " + what);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}

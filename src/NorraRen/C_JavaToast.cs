/*
 * On Android only, gets the current activity and asks a native toast class to show the message
 * with the given duration value; on other platforms the call does nothing.
 */
using UnityEngine;

namespace NorraRen
{
    public class C_JavaToast
    {
        public static void f_ToastShow(string _message, int _duration)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
                new AndroidJavaClass("toast.ToastY").CallStatic("fToastShow", activity, _message, _duration);
            }
        }
    }
}

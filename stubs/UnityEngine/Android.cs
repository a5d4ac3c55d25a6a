// Stand-in for the Unity engine's Android bridge (ads and billing are not rebuilt).
// The activity logs each call; a rewarded video plays at once and is reported watched to the object
// named UIData, as the Android side does; a purchase is never reported: it answers unpaid.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Every call that reached the activity, with its arguments (host side, for reading).</summary>
        public static readonly List<string> Calls = new List<string>();

        public void CallStatic(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Debug.Log("[Android activity] " + call);
            if (methodName == "showVideoInGame") GameObject.Find("UIData")?.SendMessage("viewsuccess");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName) where T : class =>
            className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? new AndroidJavaObject() as T : null;
    }
}

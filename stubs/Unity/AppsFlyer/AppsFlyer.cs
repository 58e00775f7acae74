// Stand-in for the AppsFlyer SDK: analytics calls do nothing.
using UnityEngine;

public class AppsFlyer : MonoBehaviour
{
    public static void setAppsFlyerKey(string key)
    {
    }

    public static void setAppID(string appleAppId)
    {
    }

    public static void trackAppLaunch()
    {
    }

    public static void loadConversionData(string callbackObject, string callbackMethod)
    {
    }

    public static void trackEvent(string eventName, string eventValue)
    {
    }
}

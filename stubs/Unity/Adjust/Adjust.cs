// Stand-in for the Adjust SDK (com.adjust.sdk): analytics calls do nothing.
using UnityEngine;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public AdjustEvent(string eventToken)
        {
        }
    }

    public class Adjust : MonoBehaviour
    {
        public static void trackEvent(AdjustEvent adjustEvent)
        {
        }
    }
}

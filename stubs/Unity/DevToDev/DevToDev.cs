// Stand-in for the devtodev analytics SDK: analytics calls do nothing.
public class DevToDevCustomEventParams
{
    public void Put(string key, string value)
    {
    }

    public void Put(string key, float value)
    {
    }

    public void Put(string key, int value)
    {
    }
}

public static class DevToDevSDK
{
    public static void SetActiveLog(bool isActive)
    {
    }

    public static void Initialize(string appKey, string appSecret)
    {
    }

    public static void StartSession()
    {
    }

    public static void EndSession()
    {
    }

    public static void CustomEvent(string eventName)
    {
    }

    public static void CustomEvent(string eventName, DevToDevCustomEventParams p)
    {
    }

    public static void Tutorial(int step)
    {
    }

    public static void RealPayment(string transactionId, float inAppPrice, string inAppName, string inAppCurrencyISOCode)
    {
    }

    public static void SendBufferedEvents()
    {
    }
}

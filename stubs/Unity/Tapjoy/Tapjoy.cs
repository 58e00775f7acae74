// Stand-in for the Tapjoy SDK (TapjoyUnity): never connected, no content, no offers.
namespace TapjoyUnity
{
    public class Tapjoy
    {
        public delegate void OnConnectSuccessHandler();

        public delegate void OnOffersResponseHandler();

        public delegate void OnOffersResponseFailureHandler(string error);

        public static event OnConnectSuccessHandler OnConnectSuccess;

        public static event OnOffersResponseHandler OnOffersResponse;

        public static event OnOffersResponseFailureHandler OnOffersResponseFailure;

        public static bool IsConnected
        {
            get { return false; }
        }

        public static void SetUserID(string userId)
        {
        }

        public static void ShowOffers()
        {
            if (OnOffersResponseFailure != null)
            {
                OnOffersResponseFailure("Tapjoy is not connected");
            }
        }

        public static void TrackPurchase(string productId, string currencyCode, double productPrice, string campaignId)
        {
        }
    }

    public class TJPlacement
    {
        public delegate void OnRequestSuccessHandler(TJPlacement placement);

        public delegate void OnRequestFailureHandler(TJPlacement placement, string error);

        public delegate void OnContentReadyHandler(TJPlacement placement);

        public delegate void OnContentShowHandler(TJPlacement placement);

        public delegate void OnContentDismissHandler(TJPlacement placement);

        public static event OnRequestSuccessHandler OnRequestSuccess;

        public static event OnRequestFailureHandler OnRequestFailure;

        public static event OnContentReadyHandler OnContentReady;

        public static event OnContentShowHandler OnContentShow;

        public static event OnContentDismissHandler OnContentDismiss;

        /// <summary>
        /// The placement name is dropped, unlike Tapjoy's TJPlacement, which keeps the name it was
        /// created with.
        /// </summary>
        public static TJPlacement CreatePlacement(string placementName)
        {
            return new TJPlacement();
        }

        public bool IsContentAvailable()
        {
            return false;
        }

        // The request succeeds with no content, as Tapjoy reports an empty fill.
        public void RequestContent()
        {
            if (OnRequestSuccess != null)
            {
                OnRequestSuccess(this);
            }
        }

        public void ShowContent()
        {
        }
    }
}

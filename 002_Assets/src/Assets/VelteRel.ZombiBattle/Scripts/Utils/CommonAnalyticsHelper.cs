/*
 * Forwards game events to the DevToDev, AppsFlyer, Fiksu and Tapjoy SDKs. Awake registers the
 * single instance and, on mobile, initializes DevToDev and attaches a Fiksu component. Start and
 * OnDestroy open and close the DevToDev session. Callers then use the static Send methods, and
 * each of them does nothing off mobile platforms. Many build a DevToDev custom event with named
 * parameters and call SendBufferedEvents straight after. SetLastMatchType stores a match type that
 * SendMatchHasEnded falls back to when it is given none.
 */
using System.Collections.Generic;
using com.VelteRel;
using TapjoyUnity;
using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.Scripts.Utils
{
    internal class CommonAnalyticsHelper : MonoBehaviour
    {
        #region Constants
        #endregion // Constants

        #region Constant Variable References
        #endregion // Constant Variable References

        #region Variables
        private static CommonAnalyticsHelper _instance;
        private static string _lastMatchType;

        private static Dictionary<string, int> MonetizationStatistics;

        #endregion // Variables

        #region Variable References
        #endregion // Variable References

        #region Methods

        private void Awake()
        {
            // Same single-instance rule as the adverts helper: a newer component destroys the
            // earlier one and replaces the static reference.
            if (_instance != null)
            {
                Destroy(_instance);

                Debug.LogError("There are two " + GetType().Name + " instances in the game. Should not be happening.");
            }

            _instance = this;

            if (Application.isMobilePlatform)
            {
                // An initialization exception is caught and logged, so the Fiksu component below
                // is still added.
                try
                {
                    DevToDevSDK.SetActiveLog(false);
                    DevToDevSDK.Initialize("YOUR_DEVTODEV_APP_ID", "YOUR_DEVTODEV_SECRET_KEY");
                    DevToDevSDK.SendBufferedEvents();
                }
                catch (System.Exception e)
                {
                    Debug.LogError("DevToDev initialization failed: " + e);
                }

                gameObject.AddComponent<Fiksu>();
            }
        }

        void Start()
        {
            // The session opened here is closed in OnDestroy. Both run only on mobile, like the
            // initialization in Awake.
            if (Application.isMobilePlatform)
                DevToDevSDK.StartSession();
        }

        void OnDestroy()
        {
            if (Application.isMobilePlatform)
                DevToDevSDK.EndSession();
        }

        public static void SendLogInEvent()
        {
            // Unlike most senders, this one needs Awake to have run first. Otherwise it logs an
            // error and sends nothing.
            if (_instance == null)
            {
                Debug.LogError("DevToDevHelper.SendLogInEvent called before Awake.");
                return;
            }

            if (Application.isMobilePlatform)
            {
                var customParameters = new DevToDevCustomEventParams();
                // Records which login method the current account used.
                customParameters.Put("Logged in with", Game.Account.Data.LoggedInWith.ToString());

                DevToDevSDK.CustomEvent("LogIn", customParameters);
                DevToDevSDK.SendBufferedEvents();

                AppsFlyer.trackEvent("LogIn", string.Empty);
            }
        }

        public static void SendRegistrationEvent()
        {
            if (_instance == null)
            {
                Debug.LogError("DevToDevHelper.SendRegistrationEvent called before Awake.");
                return;
            }

            if (Application.isMobilePlatform)
            {
                var customParameters = new DevToDevCustomEventParams();
                customParameters.Put("Registered with", Game.Account.Data.LoggedInWith.ToString());

                DevToDevSDK.CustomEvent("Registered", customParameters);
                DevToDevSDK.SendBufferedEvents();

                // Registration is also reported to Fiksu as its first registration event.
                Fiksu.UploadRegistration(Fiksu.FiksuRegistrationEvent.EVENT1);
            }
        }

        public static void SendTutorialStep(int tutorialStep)
        {
            if (Application.isMobilePlatform)
            {
                // Sends the step number as a DevToDev tutorial event.
                DevToDevSDK.Tutorial(tutorialStep);
                DevToDevSDK.SendBufferedEvents();
            }
        }

        public static void SendRealPayment(string transactionId, string inAppPrice, string inAppName, string inAppCurrencyIsoCode)
        {

            if (Application.isMobilePlatform)
            {
                float inAppPriceFloat;
                // A price that fails to parse, such as "abc", is reported as 0 to every SDK below.
                var isSuccessfuly = float.TryParse(inAppPrice, out inAppPriceFloat);
                inAppPriceFloat = isSuccessfuly ? inAppPriceFloat : 0;

                DevToDevSDK.RealPayment(transactionId, inAppPriceFloat, inAppName, inAppCurrencyIsoCode);
                DevToDevSDK.SendBufferedEvents();

                // The same price and currency go to Fiksu as purchase EVENT5 and to Tapjoy with no
                // extra data.
                Fiksu.UploadPurchase(Fiksu.FiksuPurchaseEvent.EVENT5, inAppPriceFloat, inAppCurrencyIsoCode);


                Tapjoy.TrackPurchase(inAppName, inAppCurrencyIsoCode, inAppPriceFloat, null);
            }
        }

        public static void SendMatchWasNotFound(CurrencyType currencyType)
        {
            if (Application.isMobilePlatform)
            {
                var customParameters = new DevToDevCustomEventParams();
                customParameters.Put("Currency", currencyType.ToString());

                DevToDevSDK.CustomEvent("Match was not found", customParameters);
                DevToDevSDK.SendBufferedEvents();

                AppsFlyer.trackEvent("Match was not found", currencyType.ToString());
            }
        }

        public static void SendMatchHasEnded(CurrencyType awardType, float award, string matchType = null)
        {
            if (Application.isMobilePlatform)
            {
                var customParameters = new DevToDevCustomEventParams();
                customParameters.Put("Currency", awardType.ToString());
                customParameters.Put("Award", award);
                // An explicit matchType wins, and null falls back to the type last given to
                // SetLastMatchType, which may itself be null.
                customParameters.Put("Match type", matchType ?? _lastMatchType);

                DevToDevSDK.CustomEvent("Match has ended", customParameters);
                DevToDevSDK.SendBufferedEvents();


                // Fiksu gets a zero-value purchase event per match type. Duel sends EVENT1 and
                // Friend sends EVENT2. Matching sends EVENT3 only for caps or silver awards, and
                // any other type sends nothing to Fiksu. Example: after
                // SetLastMatchType("Matching"), SendMatchHasEnded(CurrencyType.silver, 50) logs
                // match type Matching and uploads EVENT3.
                switch (matchType ?? _lastMatchType)
                {
                    case "Duel": Fiksu.UploadPurchase(Fiksu.FiksuPurchaseEvent.EVENT1, 0, "USD");
                        break;

                    case "Matching": 
                        if (awardType == CurrencyType.caps || awardType == CurrencyType.silver)
                            Fiksu.UploadPurchase(Fiksu.FiksuPurchaseEvent.EVENT3, 0, "USD");
                        break;

                    case "Friend": Fiksu.UploadPurchase(Fiksu.FiksuPurchaseEvent.EVENT2, 0, "USD"); 
                        break;
                }
            }
        }

        public static void SendFriendshipRequestCreated()
        {
            if (Application.isMobilePlatform)
            {
                // The three friendship events carry no parameters.
                DevToDevSDK.CustomEvent("Friendship requested");
                DevToDevSDK.SendBufferedEvents();
            }
        }

        public static void SendFriendshipRequestDeclined()
        {
            if (Application.isMobilePlatform)
            {
                DevToDevSDK.CustomEvent("Friendship declined");
                DevToDevSDK.SendBufferedEvents();
            }
        }

        public static void SendFriendshipRequestAccepted()
        {
            if (Application.isMobilePlatform)
            {
                DevToDevSDK.CustomEvent("Friendship accepted");
                DevToDevSDK.SendBufferedEvents();
            }
        }

        public static void SendDuelFailed(string reason)
        {
            if (Application.isMobilePlatform)
            {
                var customParameters = new DevToDevCustomEventParams();
                // The reason goes to DevToDev only.
                customParameters.Put("Reason", reason);

                DevToDevSDK.CustomEvent("Duel failed", customParameters);
                DevToDevSDK.SendBufferedEvents();

                
            }
        }

        public static void SetLastMatchType(string lastMatchType)
        {
            // This is stored on every platform without a check, and only SendMatchHasEnded reads
            // it.
            _lastMatchType = lastMatchType;
        }

        public static void SendFriendsBetAmount(int bet)
        {
            if (Application.isMobilePlatform)
            {
                var customParameters = new DevToDevCustomEventParams();
                // The bet is recorded as an integer parameter.
                customParameters.Put("Bet amount", bet);

                DevToDevSDK.CustomEvent("Bet is set in friends game", customParameters);
                DevToDevSDK.SendBufferedEvents();
            }
        }

        public static void SendGoesToExchangeMarket()
        {
            if (Application.isMobilePlatform)            
                Fiksu.UploadPurchase(Fiksu.FiksuPurchaseEvent.EVENT4, 0, "USD");
        }
        #endregion // Methods
    }
}

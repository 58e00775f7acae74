/*
 * Routes rewarded ads and offers from Unity Ads, Tapjoy and Fyber, and asks the game to refresh
 * account data once a reward may have been granted. Awake registers the single instance, wires the
 * Tapjoy callbacks on mobile and initializes Unity Ads, after which other code calls the static
 * Show methods. A Tapjoy video request runs through callbacks: request success or failure, then
 * content ready, which shows it, then content shown, which triggers the refresh. When no video is
 * available the player is offered the offerwall. Fyber ads are handled only while this component
 * is enabled.
 */
using com.VelteRel;
using com.VelteRel.Dialogs;
using FyberPlugin;
using TapjoyUnity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Advertisements.Optional;

namespace Assets.VelteRel.ZombiBattle.Scripts.Utils
{
    internal class CommonAdvertsHelper : MonoBehaviour
    {
        #region Constants
        #endregion // Constants

        #region Constant Variable References
        #endregion // Constant Variable References

        #region Variables
        private static CommonAdvertsHelper _instance;
        private static string _lastMatchType;
        private static string _userId;
        #endregion // Variables

        #region Variable References
        #endregion // Variable References

        #region Methods

        void Awake()
        {
            // A second instance destroys the earlier component, logs an error and takes over the
            // static reference.
            if (_instance != null)
            {
                Destroy(_instance);

                Debug.LogError("There are two " + GetType().Name + " instances in the game. Should not be happening.");
            }

            _instance = this;
            TapJoyHandlersInit();
            UnityAdsInitilize();
        }

        /// <summary>
        /// Stores the id for Unity Ads and Tapjoy. If Tapjoy is not yet connected, the id is
        /// applied on connect, and because the handler reads _userId when it fires, the latest id
        /// set wins.
        /// </summary>
        public static void SetUserId(string userId)
        {
            _userId = userId;
            if (Tapjoy.IsConnected)
                Tapjoy.SetUserID(_userId);
            else Tapjoy.OnConnectSuccess += delegate
                {
                    Tapjoy.SetUserID(_userId);
                };
        }

        public static void UnityAdsInitilize()
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }

        public static void ShowUnityAdsVideoAd()
        {
            if (Advertisement.isReady())
            {
                Debug.Log("ShowUnityAdsAd ready");

                var zone = "defaultZone";
                // Pauses the game during the ad and tags it with the stored user id. Only a
                // Finished result refreshes account data, so skipped or failed views change
                // nothing.
                var options = new ShowOptionsExtended();

                options.pause = true;
                options.gamerSid = _userId;

                options.resultCallback = result =>
                {
                    if (result == ShowResult.Finished)
                        Game.Instance.GetAccountDataWithDelay();
                };

                Advertisement.Show(zone, options);
            }
            else
            {
                // When no ad is ready the player sees a one-button message whose action does
                // nothing.
                Debug.LogError("ShowUnityAdsAd is not ready");

                var message = new WindowMessageArg("К сожалению, что-то пошло не так.")
                {
                    ActionOk = () => {},
                    LabelOk = "Ok"
                };

                DialogManager.ShowDialog(message);
            }
        }

        private void TapJoyHandlersInit()
        {
            // Tapjoy callbacks are wired on mobile platforms only, matching the Tapjoy Show
            // methods, which return early elsewhere.
            if (!Application.isMobilePlatform)
                return;

            TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
            TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
            TJPlacement.OnContentReady += HandlePlacementContentReady;
            TJPlacement.OnContentShow += HandlePlacementContentShow;
            TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;


            Tapjoy.OnOffersResponse += HandleShowOffers;
            Tapjoy.OnOffersResponseFailure += HandleShowOffersFailure;
        }

        public static void ShowTapsjoyVideoAd()
        {
            if (!Application.isMobilePlatform)
                return;

            // This only requests content. Showing it happens in HandlePlacementContentReady once
            // the content is ready.
            var placement = TJPlacement.CreatePlacement("PlayVideoAd");
            placement.RequestContent();
        }

        public static void ShowTapjoyOfferWall()
        {
            if (!Application.isMobilePlatform)
                return;

            Tapjoy.ShowOffers();
        }

        private static void HandlePlacementRequestSuccess(TJPlacement placement)
        {
            Debug.LogWarning("HandlePlacementRequestSuccess: " + placement);

            // A successful request can still have no video, so the dialog offers the offerwall
            // instead, and No does nothing.
            if (!placement.IsContentAvailable())
            {
                Debug.LogError("Placement content is not available. Try offerwall.");
                var window = new WindowDialogArg(LocalizationManager.Text("Offerwall.NoVideo"),
                    LocalizationManager.Text("WindowDialog.b_yes"),
                    LocalizationManager.Text("WindowDialog.b_no"),
                    Dialog.other)
                {
                    ActionYes = () => ShowTapjoyOfferWall(),
                    ActionNo = () => { }
                };
                DialogManager.ShowDialog(window);
            }
        }

        private static void HandlePlacementRequestFailure(TJPlacement placement, string error)
        {
            Debug.LogWarning("HandlePlacementRequestFailure: " + placement + ". Error: " + error);

            // On failure the same yes/no choice of opening the offerwall is offered.
            var window = new WindowDialogArg(LocalizationManager.Text("Offerwall.HandlePlacementRequestFailure"),
                LocalizationManager.Text("WindowDialog.b_yes"),
                LocalizationManager.Text("WindowDialog.b_no"),
                Dialog.other)
            {
                ActionYes = () => ShowTapjoyOfferWall(),
                ActionNo = () => { }
            };
            DialogManager.ShowDialog(window);
        }

        private static void HandlePlacementContentReady(TJPlacement placement)
        {
            Debug.LogWarning("HandlePlacementContentReady: " + placement);
            placement.ShowContent();
        }

        private void HandlePlacementContentShow(TJPlacement placement)
        {
            Debug.LogWarning("HandlePlacementContentShow: " + placement);

            // Account data is refreshed as soon as content is shown, not when it is dismissed.
            Game.Instance.GetAccountDataWithDelay();
        }

        private static void HandlePlacementContentDismiss(TJPlacement placement)
        {
            Debug.LogWarning("HandlePlacementContentDismiss: " + placement);
        }

        private void HandleShowOffers()
        {
            Debug.LogWarning("HandleShowOffers");
            // Opening the offerwall also refreshes account data.
            Game.Instance.GetAccountDataWithDelay();
        }

        private static void HandleShowOffersFailure(string error)
        {
            Debug.LogWarning("HandleShowOffersFailure: " + error);
            var window = new WindowMessageArg(LocalizationManager.Text("Offerwall.HandleShowOffersFailure"))
            {
                ActionOk = () => { },
                LabelOk = LocalizationManager.Text("WindowMessage.ButtonOk")
            };
            DialogManager.ShowDialog(window);
        }

        /// <summary>
        /// Subscribing here and unsubscribing in OnDisable ties Fyber callbacks to this component
        /// being active.
        /// </summary>
        private void OnEnable()
        {
            FyberCallback.AdAvailable += OnAdAvailable;
        }

        private void OnDisable()
        {
            FyberCallback.AdAvailable -= OnAdAvailable;
        }

        private void OnAdAvailable(Ad ad)
        {
            Debug.Log("Fyber " + ad.PlacementId);

            // Only rewarded videos are started, and account data is refreshed right after the
            // start. Other ad formats are ignored.
            if (ad.AdFormat == AdFormat.REWARDED_VIDEO)
            {
                ad.Start();
                Game.Instance.GetAccountDataWithDelay();
            }
        }

        #endregion // Methods
    }
}

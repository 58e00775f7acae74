// Stand-in for the Fyber SDK (FyberPlugin): starts, but never has an ad, so AdAvailable is never raised.
using System;

namespace FyberPlugin
{
    public enum AdFormat
    {
        OFFER_WALL,
        REWARDED_VIDEO
    }

    public class Ad
    {
        public AdFormat AdFormat { get; private set; }

        public string PlacementId { get; private set; }

        public void Start()
        {
        }
    }

    public class FyberCallback
    {
        public static event Action<Ad> AdAvailable;
    }

    public class Fyber
    {
        public static Fyber With(string appId)
        {
            return new Fyber();
        }

        public Fyber WithUserId(string userId)
        {
            return this;
        }

        public void Start()
        {
        }
    }

    public abstract class Requester<T, U> where T : Requester<T, U>, new()
    {
        public static T Create()
        {
            return new T();
        }

        /// <summary>
        /// Nothing is requested and no callback follows, whereas Fyber answers each request with an
        /// available, not-available or failure callback.
        /// </summary>
        public void Request()
        {
        }
    }

    public class OfferWallRequester : Requester<OfferWallRequester, object>
    {
    }

    public class RewardedVideoRequester : Requester<RewardedVideoRequester, object>
    {
    }
}

/*
 * Stands in for Facebook in the social factory with every request failing: IsInit and IsLoggedIn
 * are always false, Init and each post or invite raise their event with false, Login raises
 * OnLoginError with a message, GetUserData hands out null and GetFriends the base's mFriends, and
 * Logout does nothing. Each request answers at once on the caller's thread, and an event is raised
 * only when it has a subscriber.
 */
using System;
using System.Collections.Generic;

namespace Facebook
{
    /// <summary>
    /// Facebook в SocialManager. Входа через Facebook в этой сборке нет: каждый запрос отвечает неудачей.
    /// </summary>
    public class SocialFacebook : ISocialFactory
    {
        /// <summary>
        /// Registers under SocialIndex.S_Facebook, the key the base class is built with.
        /// </summary>
        public SocialFacebook()
            : base(SocialIndex.S_Facebook)
        {
        }

        public override event Action<bool> OnInit;
        public override event Action<string, string> OnLogin;
        public override event Action<string> OnLoginError;
        public override event Action<SocialUser> OnGetUserData;
        public override event Action<List<SocialUser>> OnGetFriends;
        public override event Action<bool> OnPostTextToWall;
        public override event Action<bool> OnPostPictureNamedToWall;
        public override event Action<bool> OnPostMessageToWall;
        public override event Action<bool> OnInviteFriend;
        public override event Action<bool> OnPostPictureURLToWall;
        public override event Action<bool> OnInviteFriends;
        public override event Action<bool> OnInviteAllFriends;

        public override bool IsInit
        {
            get { return false; }
        }

        public override bool IsLoggedIn
        {
            get { return false; }
        }

        public override void Init()
        {
            Raise(OnInit);
        }

        /// <summary>
        /// The user passed is null, so a handler must cope with no user rather than an empty one.
        /// </summary>
        public override void GetUserData()
        {
            if (OnGetUserData != null)
            {
                OnGetUserData(null);
            }
        }

        public override void GetFriends()
        {
            if (OnGetFriends != null)
            {
                // The base class's mFriends goes out as it stands; nothing in this class fills or
                // changes it.
                OnGetFriends(mFriends);
            }
        }

        /// <summary>
        /// The only answer to Login is this error text; no login ever succeeds.
        /// </summary>
        public override void Login()
        {
            if (OnLoginError != null)
            {
                OnLoginError("Facebook sign-in is not available.");
            }
        }

        public override void Logout()
        {
        }

        public override void PostTextToWall(string text)
        {
            Raise(OnPostTextToWall);
        }

        public override void PostPictureNamedToWall(string pathToFile)
        {
            Raise(OnPostPictureNamedToWall);
        }

        public override void PostPictureURLToWall(string urlToFile)
        {
            Raise(OnPostPictureURLToWall);
        }

        public override void PostMessageToWall(string text, string pathToFile)
        {
            Raise(OnPostMessageToWall);
        }

        public override void InviteFriend(string ID)
        {
            Raise(OnInviteFriend);
        }

        public override void InviteFriends(List<string> listID)
        {
            Raise(OnInviteFriends);
        }

        public override void InviteAllFriends()
        {
            Raise(OnInviteAllFriends);
        }

        /// <summary>
        /// Shared by every event that reports a bool: a null delegate means no subscriber and the
        /// call is skipped, otherwise the handler gets false.
        /// </summary>
        private static void Raise(Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}

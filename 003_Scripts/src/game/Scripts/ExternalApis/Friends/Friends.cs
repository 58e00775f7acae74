using System;
using com.VelteRel.Friends.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Friends
{
    /// <summary>
    /// Friends is an Api to provide useful functions for handling with player friendship
    /// Friends API is not intended to create/update/remove User Accounts. It only can search for friend accounts and handle friendship
    /// </summary>
    public class Friends : ModelBase
    {
        #region Events

        /// <summary>
        /// Event is called when user has already received friendship list
        /// </summary>
        public event Action OnGotFriendshipList
        {
            add
            {
                this._onGotFriendshipList += value;
            }
            remove
            {
                this._onGotFriendshipList -= value;
            }
        }

        /// <summary>
        /// Event is called when user has found friend
        /// </summary>
        public event Action<Friend> OnFoundFriend
        {
            add
            {
                this._onFoundFriend += value;
            }
            remove
            {
                this._onFoundFriend -= value;
            }
        }

        /// <summary>
        /// Event is called when friendship with another player has been created
        /// </summary>
        public event Action<Friend> OnCreatedFriendship
        {
            add
            {
                this._onCreatedFriendship += value;
            }

            remove
            {
                this._onCreatedFriendship -= value;
            }
        }

        /// <summary>
        /// Event is called when friendship creation started by user has been canceled
        /// </summary>
        public event Action<Friend> OnCanceledFriendship
        {
            add
            {
                this._onCanceledFriendship += value;
            }

            remove
            {
                this._onCanceledFriendship -= value;
            }
        }

        /// <summary>
        /// Event is called for adding friend to friend list
        /// New element in friend list
        /// </summary>
        public event Action<Friend> OnAddedFriend
        {
            add
            {
                this._onAddedFriend += value;
            }
            remove
            {
                this._onAddedFriend -= value;
            }
        }

        /// <summary>
        /// Event is called when friendship state is changed to one of the value of FriendState
        /// </summary>
        public event Action<Friend> OnChangedFriendState
        {
            add
            {
                this._onChangedFriendState += value;
            }
            remove
            {
                this._onChangedFriendState -= value;
            }
        }

        #endregion

        #region Fields

        private Action _onGotFriendshipList;
        private Action<Friend> _onFoundFriend;
        private Action<Friend> _onCreatedFriendship;
        private Action<Friend> _onCanceledFriendship;
        private Action<Friend> _onAddedFriend;
        private Action<Friend> _onChangedFriendState;

        #endregion

        #region Properties

        protected FriendsDAO Dao
        {
            get
            {
                return (FriendsDAO)base.Dao;
            }
        }

        /// <summary>
        /// Provides access to friend list
        /// </summary>
        public FriendList Data
        {
            get
            {
                return this.Dao.Data;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="com.VelteRel.Friends.Friends"/> class.
        /// </summary>
        /// <param name="webController">Web controller.</param>
        public Friends(IWebController webController) : base(new FriendsDAO(webController))
        {
            this.Data.OnAddedFriend += (Friend friend) =>
            {
                if (this._onAddedFriend != null)
                {
                    this._onAddedFriend(friend);
                }
            };
            this.Data.OnChangedFriendState += (Friend friend) =>
            {
                if (this._onChangedFriendState != null)
                {
                    this._onChangedFriendState(friend);
                }
            };
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates friendship with another player
        /// </summary>
        public void CreateFriendship(string friendId)
        {
            this.Dao.SendCreateFriendshipQuery(friendId, (IData friend) =>
            {
                if (this._onCreatedFriendship != null)
                {
                    this._onCreatedFriendship(friend as Friend);
                }
            });
        }

        /// <summary>
        /// Searchs for other players by their username
        /// Invokes Event OnFoundFriend
        /// </summary>
        public void SearchForFriends(string username)
        {
            this.Dao.SendSearchForFriendsQuery(username, (IData data) =>
            {
                if (this._onFoundFriend != null)
                {
                    this._onFoundFriend(data as Friend);
                }
            });
        }

        /// <summary>
        /// Removes friendship between you and friend
        /// </summary>
        public void RemoveFriendship(string friendId)
        {
            this.Dao.SendRemoveFriendshipQuery(friendId);
        }

        /// <summary>
        /// Asks webserver to return your friendship list 
        /// Invokes Event OnGotFriendshipList when list was gotten
        /// Then you can read user's friends list from Data property
        /// </summary>
        public void GetFriendshipList()
        {
            this.Dao.SendGetFriendshipListQuery(() =>
            {
                if (this._onGotFriendshipList != null)
                {
                    this._onGotFriendshipList();
                }
            });
        }

        /// <summary>
        /// Approves sent by other player friendship to create friendship. 
        /// </summary>
        public void ApproveFriendship(string friendId)
        {
            this.Dao.SendApproveFriendshipQuery(friendId);
        }

        /// <summary>
        /// Rejects sent by other player friendship creation
        /// </summary>
        public void RejectFriendship(string friendId)
        {
            this.Dao.SendRejectFriendshipQuery(friendId);
        }

        /// <summary>
        /// Cancels created by user friendship creation
        /// </summary>
        public void CancelFriendship(string friendId)
        {
            this.Dao.SendCancelFriendshipQuery(friendId, (IData data) =>
            {
                if (this._onCanceledFriendship != null)
                {
                    this._onCanceledFriendship(data as Friend);
                }
            });
        }

        #endregion
    }
}

/*
 * Sends friendship web requests and reads each successful reply into one shared FriendList. Only
 * one request can be pending at a time: every Send method does nothing while _request is set, and
 * each completion handler clears it, whether or not the reply succeeded. A Send method builds its
 * request with IDENTITY, stores any callback, and passes its handler to SendRequest. The handler
 * casts the request's Response to the matching type and hands Result to Read only when the
 * response is non-null and Ok. A failed reply frees the slot without calling any callback.
 */
using System;
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.DataSourceReaders;
using com.VelteRel.Friends.Web;
using com.VelteRel.Friends.Web.ApproveFriendship;
using com.VelteRel.Friends.Web.CancelFriendship;
using com.VelteRel.Friends.Web.CreateFriendship;
using com.VelteRel.Friends.Web.GetFriendshipList;
using com.VelteRel.Friends.Web.RejectFriendship;
using com.VelteRel.Friends.Web.RemoveFriendship;
using com.VelteRel.Friends.Web.SearchForFriends;
using com.VelteRel.Web;

namespace com.VelteRel.Friends
{
    /// <summary>
    /// FriendsDAO is a Data Access Object class
    /// </summary>
    public class FriendsDAO : DAOBase
    {
        /// <summary>
        /// The single pending request; null means idle. A query sent while it is set is dropped,
        /// not queued, and its callback is neither stored nor called.
        /// </summary>
        private FriendRequest _request;
        /// <summary>
        /// Plain callback shared by the friendship-list and remove queries. It is only replaced
        /// when a query is actually sent, so a pending request keeps its own callback.
        /// </summary>
        private Action _callback;
        /// <summary>
        /// Callback shared by the create, search and cancel queries; it receives the data that Read
        /// produces from the result.
        /// </summary>
        private DataSourceReaderCallback _readerCallback;

        /// <summary>
        /// Holds the downloaded data. Exchange format is internally as JSON
        /// </summary>
        public FriendList Data
        {
            get
            {
                // The cast holds because the constructor gives the base class a FriendList as its
                // data.
                return (FriendList)base.Data;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="com.VelteRel.Friends.FriendsDAO"/> class.
        /// </summary>
        /// <param name="webController">Web controller.</param>
        public FriendsDAO(IWebController webController) : base(new FriendList(), webController,
            new CancelFriendshipDsr(new SearchForFriendsDsr(new RemoveFriendshipDsr(new GetFriendshipListDsr(new ApproveFriendshipDsr(new RejectFriendshipDsr(new CreateFriendshipDsr())))))))
        {

        }

        /// <summary>
        /// Asks the server to create a friendship with friendId; ignored if another request is
        /// still pending.
        /// </summary>
        public void SendCreateFriendshipQuery(string friendId, DataSourceReaderCallback callback)
        {
            if (this._request == null)
            {
                this._request = new CreateFriendshipRequest()
                {
                    Parameters = new CreateFriendshipRequestParams()
                    {
                        Friend = friendId,
                        Identity = IDENTITY
                    }
                };

                // Stored before SendRequest so the callback is in place however soon the handler
                // runs.
                this._readerCallback = callback;
                this.SendRequest(this._request, this.OnCompletedCreateFriendshipHandler);
            }
        }

        /// <summary>
        /// Runs when the create request completes; the caller is told only on success, through the
        /// stored reader callback.
        /// </summary>
        private void OnCompletedCreateFriendshipHandler()
        {
            if (this._request != null)
            {
                // The as-cast yields null when the response is missing or of another type, and
                // that case is treated like a failed reply.
                CreateFriendshipResponse response = this._request.Response as CreateFriendshipResponse;
                if (response != null && response.Ok)
                {
                    // The reader callback clears the slot before forwarding, so the caller's
                    // handler can already send another query.
                    this.Read<CreateFriendshipResult>(response.Result, (IData data) =>
                    {
                        this._request = null;
                        if (this._readerCallback != null)
                            this._readerCallback(data);
                    });
                }

                // Also cleared outside the success branch, so a failed or non-Ok reply still frees
                // the DAO for the next query.
                this._request = null;
            }
        }

        /// <summary>
        /// Requests the user's whole friendship list; callback runs only after a successful reply
        /// has been read into Data.
        /// </summary>
        public void SendGetFriendshipListQuery(Action callback)
        {
            Debug.DebugManager.Log("SendGetFriendshipListQuery");
            if (this._request == null)
            {
                this._request = new GetFriendshipListRequest()
                {
                    Parameters = new GetFriendshipListRequestParams()
                    {
                        Identity = IDENTITY
                    }
                };
                Debug.DebugManager.Log("SendGetFriendshipListQuery request");
                this._callback = callback;
                this.SendRequest(this._request, this.OnCompletedGetFriendshipListHandler);
                Debug.DebugManager.Log("SendGetFriendshipListQuery end");
            }
        }

        private void OnCompletedGetFriendshipListHandler()
        {
            Debug.DebugManager.Log("OnCompletedGetFriendshipListHandler");
            if (this._request != null)
            {
                GetFriendshipListResponse response = this._request.Response as GetFriendshipListResponse;
                if (response != null && response.Ok)
                {
                    // Read gets no callback here; the list lands in Data and the plain callback
                    // below signals completion.
                    this.Read<GetFriendshipListResult>(response.Result, null);

                    // Cleared before the callback runs, so the callback may start a new query
                    // right away.
                    this._request = null;

                    if (this._callback != null)
                        this._callback();
                }

                this._request = null;
            }
        }

        /// <summary>
        /// Approves a pending friendship from friendId; there is no callback, so callers see the
        /// outcome only through Data and its events.
        /// </summary>
        public void SendApproveFriendshipQuery(string friendId)
        {
            if (this._request == null)
            {
                this._request = new ApproveFriendshipRequest()
                {
                    Parameters = new ApproveFriendshipRequestParams()
                    {
                        Identity = IDENTITY,
                        FriendId = friendId
                    }
                };

                this.SendRequest(this._request, this.OnCompletedApproveFriendshipHandler);
            }
        }

        private void OnCompletedApproveFriendshipHandler()
        {
            if (this._request != null)
            {
                ApproveFriendshipResponse response = this._request.Response as ApproveFriendshipResponse;
                if (response != null && response.Ok)
                {
                    // On success the result is only read into Data; nothing else is notified from
                    // here.
                    this.Read<ApproveFriendshipResult>(response.Result, null);
                }

                this._request = null;
            }
        }

        /// <summary>
        /// Rejects a pending friendship from friendId; like approve, it takes no callback.
        /// </summary>
        public void SendRejectFriendshipQuery(string friendId)
        {
            if (this._request == null)
            {
                this._request = new RejectFriendshipRequest()
                {
                    Parameters = new RejectFriendshipRequestParams()
                    {
                        Identity = IDENTITY,
                        FriendId = friendId
                    }
                };

                this.SendRequest(this._request, this.OnCompletedRejectFriendshipHandler);
            }
        }

        private void OnCompletedRejectFriendshipHandler()
        {
            if (this._request != null)
            {
                RejectFriendshipResponse response = this._request.Response as RejectFriendshipResponse;
                if (response != null && response.Ok)
                {
                    this.Read<RejectFriendshipResult>(response.Result, null);
                }

                // Frees the slot for every completed reply, successful or not.
                this._request = null;
            }
        }

        /// <summary>
        /// Removes the friendship with friendId; callback is optional and stays null when omitted.
        /// </summary>
        public void SendRemoveFriendshipQuery(string friendId, Action callback = null)
        {
            if (this._request == null)
            {
                this._request = new RemoveFriendshipRequest()
                {
                    Parameters = new RemoveFriendshipRequestParams()
                    {
                        Identity = IDENTITY,
                        FriendId = friendId
                    }
                };

                this._callback = callback;

                this.SendRequest(this._request, this.OnCompletedRemoveFriendshipHandler);
            }
        }

        private void OnCompletedRemoveFriendshipHandler()
        {
            if (this._request != null)
            {
                RemoveFriendshipResponse response = this._request.Response as RemoveFriendshipResponse;
                if (response != null && response.Ok)
                {
                    this.Read<RemoveFriendshipResult>(response.Result, null);

                    // Cleared before _callback for the same reason as in the list handler: the
                    // callback may send the next query.
                    this._request = null;

                    if (this._callback != null)
                        this._callback();
                }

                this._request = null;
            }
        }

        /// <summary>
        /// Searches for players by username; each result Read produces goes to the optional reader
        /// callback.
        /// </summary>
        public void SendSearchForFriendsQuery(string username, DataSourceReaderCallback callback = null)
        {
            if (this._request == null)
            {
                this._request = new SearchForFriendsRequest()
                {
                    Parameters = new SearchForFriendsRequestParams()
                    {
                        Identity = IDENTITY,
                        Username = username
                    }
                };

                this._readerCallback = callback;

                this.SendRequest(this._request, this.OnCompletedSearchForFriendsHandler);
            }
        }

        private void OnCompletedSearchForFriendsHandler()
        {
            if (this._request != null)
            {
                // A failed or non-Ok search calls no callback.
                SearchForFriendsResponse response = this._request.Response as SearchForFriendsResponse;
                if (response != null && response.Ok)
                {
                    this.Read<SearchForFriendsResult>(response.Result, (IData data) =>
                    {
                        this._request = null;
                        if (this._readerCallback != null)
                            this._readerCallback(data);
                    });
                }

                this._request = null;
            }
        }

        /// <summary>
        /// Cancels a friendship request the user sent to friendId; the optional callback receives
        /// the data read from the reply.
        /// </summary>
        public void SendCancelFriendshipQuery(string friendId, DataSourceReaderCallback callback = null)
        {
            if (this._request == null)
            {
                this._request = new CancelFriendshipRequest()
                {
                    Parameters = new CancelFriendshipRequestParams()
                    {
                        Identity = IDENTITY,
                        FriendId = friendId
                    }
                };

                this._readerCallback = callback;

                this.SendRequest(this._request, this.OnCompletedCancelFriendshipHandler);
            }
        }

        private void OnCompletedCancelFriendshipHandler()
        {
            if (this._request != null)
            {
                CancelFriendshipResponse response = this._request.Response as CancelFriendshipResponse;
                if (response != null && response.Ok)
                {
                    // The reader callback first frees the slot and then forwards the data the
                    // cancel reply produced.
                    this.Read<CancelFriendshipResult>(response.Result, (IData data) =>
                    {
                        this._request = null;
                        if (this._readerCallback != null)
                            this._readerCallback(data);
                    });
                }

                // Runs whether or not the reply was Ok, so a failed cancel never leaves the DAO
                // blocked.
                this._request = null;
            }
        }
    }
}

/*
 * Drives the client side of duels. Each public Send…Query method builds one typed request carrying
 * DAOBase.IDENTITY and sends it through the base class. Its paired completion handler checks that
 * the response exists, reports Ok and has the expected type, then hands the result to the base
 * Read, which fills the DuelList held as Data through the reader chain built in the constructor.
 * All methods share the single _request slot, so only one duel request can be pending; a call made
 * while the slot is filled does nothing and its callback is not stored.
 */
using com.VelteRel.Duels.DataSourceReaders;
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.Web;
using com.VelteRel.Duels.Web.SendDuel;
using com.VelteRel.Duels.Web.GetDuelList;
using com.VelteRel.Duels.Web.GetAcceptedDuelList;
using com.VelteRel.Duels.Web.ApproveDuel;
using com.VelteRel.Duels.Web.ReadDuelLoss;
using com.VelteRel.Duels.Web.ReadyForDuel;
using com.VelteRel.Duels.Web.CancelDuel;
using com.VelteRel.Web;
using com.VelteRel.Debug;
using System;

namespace com.VelteRel.Duels
{
    public class DuelsDAO : DAOBase
    {
        /// <summary>
        /// The pending request. While it is non-null every Send…Query returns without sending, and
        /// each completion handler clears it whether or not the response was usable.
        /// </summary>
        private DuelRequest _request;
        /// <summary>
        /// Callback for the list, accepted-list and approve queries. Each such call overwrites it,
        /// and it runs only after an Ok response of the expected type has been read.
        /// </summary>
        private Action _callback;
        /// <summary>
        /// Callback for the send, ready and cancel queries. It is forwarded from the completion
        /// lambda given to Read, and the ready and cancel queries may store null here.
        /// </summary>
        private DataSourceReaderCallback _readerCallback;



        /// <summary>
        /// Nests the readers with CancelDuelDsr outermost and SendDuelDsr innermost, and gives the
        /// base a new DuelList as the data they fill.
        /// </summary>
        public DuelsDAO(IWebController webController) :
            base(
                new DuelList(),
                webController,
                new CancelDuelDsr(new ReadyForDuelDsr(new GetDuelListDsr(new GetAcceptedDuelListDsr(new ApproveDuelDsr(new ReadDuelLossDsr(new SendDuelDsr()))))))
           )
        {
            
        }

        /// <summary>
        /// Typed view of the base data; the cast relies on the constructor having passed a
        /// DuelList.
        /// </summary>
        public new DuelList Data { get { return (DuelList)base.Data; } }

        /// <summary>
        /// Asks the server to create a duel for betId at scheduledAt. The call is ignored while
        /// another request is pending, and in that case callback is not kept.
        /// </summary>
        public void SendDuelQuery(int betId, string scheduledAt, DataSourceReaderCallback callback)
        {
            // Logged before the guard, so a dropped call shows a non-null request here.
            DebugManager.Log("SendDuelQuery request:" + _request);

            if (_request == null)
            {
                _request = new SendDuelRequest()
                {
                    Parameters = new SendDuelRequestParams()
                    {
                        ScheduledAt = scheduledAt,
                        BetId = betId,
                        Identity = DAOBase.IDENTITY
                    }
                };

                _readerCallback = callback;

                // The handler takes no arguments and reads _request, so the slot must stay set
                // until it runs.
                SendRequest(_request, OnCompletedSendDuelHandler);
            }
        }

        /// <summary>
        /// On an Ok SendDuelResponse, the result is read with a lambda that clears the slot and
        /// forwards the reader's data to _readerCallback. The clear after the if runs for every
        /// response, so a failed, missing or mistyped response ends the request without calling any
        /// callback.
        /// </summary>
        void OnCompletedSendDuelHandler()
        {
            if (_request != null)
            {
                if (_request.Response != null && _request.Response.Ok && _request.Response is SendDuelResponse)
                {
                    Read((_request.Response as SendDuelResponse).Result, (data) =>
                    {
                        _request = null;
                        if (_readerCallback != null)
                        {
                            _readerCallback(data);
                        }
                    });
                }

                _request = null;
            }
        }

        /// <summary>
        /// Fetches the duel list. Only Identity is set, so the Page property keeps its default of
        /// 0.
        /// </summary>
        public void SendGetDuelListQuery(Action callback)
        {
            if (_request == null)
            {
                _request = new GetDuelListRequest()
                {
                    Parameters = new GetDuelListRequestParams()
                    {
                        Identity = DAOBase.IDENTITY
                    }
                };

                _callback = callback;

                SendRequest(_request, OnCompletedGetDuelListHandler);
            }
        }

        /// <summary>
        /// On an Ok GetDuelListResponse, the result is read into Data, the slot is cleared, and
        /// then _callback runs. Any other outcome only clears the slot.
        /// </summary>
        void OnCompletedGetDuelListHandler()
        {
            if (_request != null)
            {
                if (_request.Response != null && _request.Response.Ok && _request.Response is GetDuelListResponse)
                {
                    Read((_request.Response as GetDuelListResponse).Result);

                    _request = null;

                    if (_callback != null)
                    {
                        _callback();
                    }
                }

                _request = null;
            }
        }

        /// <summary>
        /// Same flow as the duel list query, for the accepted-duels method and its response type.
        /// </summary>
        public void SendGetAcceptedDuelListQuery(Action callback)
        {
            if (_request == null)
            {
                _request = new GetAcceptedDuelListRequest()
                {
                    Parameters = new GetAcceptedDuelListRequestParams()
                    {
                        Identity = DAOBase.IDENTITY
                    }
                };

                _callback = callback;

                SendRequest(_request, OnCompletedGetAcceptedDuelListHandler);
            }
        }

        void OnCompletedGetAcceptedDuelListHandler()
        {
            if (_request != null)
            {
                if (_request.Response != null && _request.Response.Ok && _request.Response is GetAcceptedDuelListResponse)
                {
                    Read((_request.Response as GetAcceptedDuelListResponse).Result);

                    _request = null;

                    if (_callback != null)
                    {
                        _callback();
                    }
                }

                _request = null;
            }
        }



        /// <summary>
        /// Accepts duel duelId. The callback runs only after an Ok ApproveDuelResponse has been
        /// read.
        /// </summary>
        public void SendApproveDuelQuery(string duelId, Action callback)
        {
            if (_request == null)
            {
                _request = new ApproveDuelRequest()
                {
                    Parameters = new ApproveDuelRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        DuelId = duelId
                    }
                };

                _callback = callback;

                SendRequest(_request, OnCompletedApproveDuelHandler);
            }
        }

        void OnCompletedApproveDuelHandler()
        {
            if (_request != null)
            {
                if (_request.Response != null && _request.Response.Ok && _request.Response is ApproveDuelResponse)
                {
                    Read((_request.Response as ApproveDuelResponse).Result);

                    _request = null;

                    if (_callback != null)
                    {
                        _callback();
                    }
                }

                _request = null;
            }
        }

        /// <summary>
        /// Marks the loss of duel duelId as read. No callback is taken, and on success the
        /// field-less result is still passed to Read.
        /// </summary>
        public void SendReadDuelLossQuery(string duelId)
        {
            if (_request == null)
            {
                _request = new ReadDuelLossRequest()
                {
                    Parameters = new ReadDuelLossRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        DuelId = duelId,
                    }
                };

                SendRequest(_request, OnCompletedReadDuelLossHandler);
            }
        }

        void OnCompletedReadDuelLossHandler()
        {
            if (_request != null)
            {
                if (_request.Response != null && _request.Response.Ok && _request.Response is ReadDuelLossResponse)
                {
                    Read((_request.Response as ReadDuelLossResponse).Result);
                }

                _request = null;
            }
        }

        /// <summary>
        /// Sends the ready flag for duelId. Callback defaults to null, and the completion lambda
        /// checks for that before calling it.
        /// </summary>
        public void SendReadyForDuelQuery(string duelId, bool ready, DataSourceReaderCallback callback = null)
        {
            if (_request == null)
            {
                _request = new ReadyForDuelRequest()
                {
                    Parameters = new ReadyForDuelRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        DuelId = duelId,
                        Ready = ready
                    }
                };

                _readerCallback = callback;

                SendRequest(_request, OnCompletedReadyForDuelHandler);
            }
        }

        /// <summary>
        /// Same check-read-clear flow as the send handler: the lambda forwards the reader's data to
        /// _readerCallback, and a failed response just clears the slot.
        /// </summary>
        void OnCompletedReadyForDuelHandler()
        {
            if (_request != null)
            {
                if (_request.Response != null && _request.Response.Ok && _request.Response is ReadyForDuelResponse)
                {
                    Read((_request.Response as ReadyForDuelResponse).Result, (data) =>
                    {
                        _request = null;
                        if (_readerCallback != null)
                        {
                            _readerCallback(data);
                        }
                    });
                }

                _request = null;
            }
        }

        /// <summary>
        /// Cancels duel duelId, with the same slot and callback rules as the ready query.
        /// </summary>
        public void SendCancelDuelQuery(string duelId, DataSourceReaderCallback callback = null)
        {
            if (_request == null)
            {
                _request = new CancelDuelRequest()
                {
                    Parameters = new CancelDuelRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        DuelId = duelId
                    }
                };

                _readerCallback = callback;

                SendRequest(_request, OnCompletedCancelDuelHandler);
            }
        }

        void OnCompletedCancelDuelHandler()
        {
            if (_request != null)
            {
                if (_request.Response != null && _request.Response.Ok && _request.Response is CancelDuelResponse)
                {
                    Read((_request.Response as CancelDuelResponse).Result, (data) =>
                    {
                        _request = null;
                        if (_readerCallback != null)
                        {
                            _readerCallback(data);
                        }
                    });
                }

                _request = null;
            }
        }
    }
}

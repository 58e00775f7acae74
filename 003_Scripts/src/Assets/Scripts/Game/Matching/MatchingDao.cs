/*
 * Keeps one matching request in flight against the web controller and turns server replies into
 * updates of the shared MatchingData. Each public Send method builds a typed request, stores it in
 * _request, may store a caller callback in _callback, and hands a completion handler to the
 * private SendRequest wrapper. Handlers that read a reply pass its Result to the base Read method,
 * clear _request and run the callback. Most senders do nothing while another request is pending,
 * and the lobby actions also require Data.Status to be none; leave and status-check calls replace
 * any pending request instead.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Matching.DataSourceReader;
using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.Web.EnterMatching;
using com.VelteRel.Matching.Web;
using com.VelteRel.Web;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Matching.Web.LeaveMatching;
using com.VelteRel.Matching.Web.ServerStarted;
using com.VelteRel.Matching.Web.CheckStatus;
using com.VelteRel.Matching.Web.BattleTraining;
using com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend;
using com.VelteRel.Matching.Web.InviteFriendSync.Bid;
using com.VelteRel.Matching.Web.InviteFriendSync.Accept;
using com.VelteRel.Matching.Web.InviteFriendSync.Decline;
using com.VelteRel.Matching.Web.InviteFriendSync.Disprove;
using com.VelteRel.Matching.Web.InviteFriendSync.Approve;
using com.VelteRel.Matching.Web.InviteFriendSync.OfferBid;
using com.VelteRel.Matching.Web.BattleFinished;
using com.VelteRel.Matching.Web.GetBattleResult;
using com.VelteRel.Matching.Web.InviteFriendSync;
using com.VelteRel.Matching.Web.MainMenu;

namespace com.VelteRel.Matching
{
    public class MatchingDao : DAOBase
    {
        /// <summary>
        /// The one pending request, null when idle. Send methods that check it ignore new calls
        /// until a completion handler sets it back to null, and the SendRequest wrapper uses it to
        /// tell a current reply from a superseded one.
        /// </summary>
        RequestBase _request;

        /// <summary>
        /// Callback of the most recent Send call that set one; a later request replaces it, so only
        /// the newest caller is notified. Methods without a callback parameter leave the previous
        /// value in place.
        /// </summary>
        Action _callback;

        // конструктор просто сборка цепочек отрабодтки респнонса
        public MatchingDao(IWebController webController) : 
            base(new MatchingData(), 
                webController, 
                new MainMenuDsr(
                    new InvateFriendResultDsr(
                    new BidResultDsr(
                        new BattleResultDsr(
                        new MatchingResultDsr()                                                         // ответ сервера парсит матчинг
            ))))) { }

        /// <summary>
        /// Hides the base property with a typed view; the cast holds because the constructor always
        /// passes a MatchingData to the base.
        /// </summary>
        public new MatchingData Data
        {
            get
            {
                return (MatchingData)base.Data;
            }
        }

        /// <summary>
        /// Wraps the base send so onCompleted runs only for the request that is still current. If
        /// Leave or CheckStatus has replaced _request before an earlier reply arrives, that earlier
        /// handler is skipped and neither Data nor any callback is touched.
        /// </summary>
        new void SendRequest(RequestBase request, Action onCompleted)
        {
            base.SendRequest(request, () =>
            {
                if (_request == request)
                {
                    onCompleted();
                }
            });
        }

        public void SendBattleTrainingQuery()
        {
            DebugManager.Log("SendEnterMatchingQuery = " + _request + " Data.Status = " + Data.Status);

            // Only the slot is checked here, not Data.Status; no callback is stored and the reply
            // is not read.
            if (_request == null)
            {
                _request = new BattleTrainingRequest()
                {
                    Parameters = new ClientMatchingRequestParams()
                    {
                        Identity = DAOBase.IDENTITY
                    }
                };

                SendRequest(_request, OnCompletedBattleTraining);
            }
        }

        /// <summary>
        /// Frees the slot and resets the status whatever the server answered.
        /// </summary>
        void OnCompletedBattleTraining()
        {
            _request = null;
            Data.Status = MatchingStatus.none;
        }
        

        public void SendMainMenuQuery(Action callback)
        {
            DebugManager.Log("SendMainMenuQuery = " + _request + " Data.Status = " + Data.Status);

            if (_request == null)
            {
                _callback = callback; 

                _request = new MainMenuRequest()
                {
                    Parameters = new ClientMainMenuRequestParams()
                    {
                        Identity = DAOBase.IDENTITY
                    }
                };

                SendRequest(_request, OnCompletedMainMenu);
            }
        }

        /// <summary>
        /// Reads only an Ok MainMenuResponse; any other outcome skips the read and the callback but
        /// still frees the slot and resets Data.Status to none.
        /// </summary>
        void OnCompletedMainMenu()
        {
            if (_request != null &&
                _request.Response != null &&
                _request.Response.Ok &&
                _request.Response is MainMenuResponse)
            {
                Read<MainMenuResult>(((MainMenuResponse)_request.Response).Result);

                // The callback runs while _request still holds this request, so a Send call made
                // from inside it that checks the slot does nothing.
                if (_callback != null)
                {
                    _callback();
                }
            }
            _request = null;
            Data.Status = MatchingStatus.none;
        }
        
        // Если не настигли статус то отправляем сессию
        public void SendEnterMatchingQuery(string code, string gameId, Bet bet, Action callback)
        {
            DebugManager.Log("SendEnterMatchingQuery = " + _request + " Data.Status = " + Data.Status);

            // Both gates must pass: a call made while a bid request is pending, or after
            // Data.Status has moved away from none, is ignored and its callback is never run.
            if (_request == null && Data.Status == MatchingStatus.none)
            {
                _callback = callback;

                _request = new EnterMatchingRequest()
                {
                    Parameters = new EnterMatchingRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        BetId = bet.Id,
                        BetValue = bet.Value,
                        GameId = gameId,
                        Code = code
                    }
                };

                SendRequest(_request, OnCompletedEnterMatching);
            }
        }


        public void SendInviteFriendQuery(string friendId, string gameId, Bet bet, Action callback)
        {
            DebugManager.Log("SendInviteFriendQuery _request = " + _request + " Data.Status = " + Data.Status);

            if (_request == null && Data.Status == MatchingStatus.none)
            {
                _callback = callback;

                _request = new InviteFriendRequest()
                {
                    Parameters = new InviteFriendRequestParams()
                    {
                        FriendId = friendId,
                        Identity = DAOBase.IDENTITY,
                        BetId = bet.Id,
                        BetValue = bet.Value,
                        GameId = gameId
                    }
                };

                SendRequest(_request, OnCompletedInviteFriend);
            }
        }

        /// <summary>
        /// Code and Status are cleared before the slot check, so the local state is reset even when
        /// the request itself is skipped because another one is pending.
        /// </summary>
        public void SendDeclineQuery(string code, string gameId, Bet bet, Action callback)
        {
            // Отправляю запрос даже если требуемых статусов нет.
            // так как сбрасывается дата после закрытия окна с приглашением
            this.Data.Code = null;
            this.Data.Status = MatchingStatus.none;

            if (_request == null)
            {
                _callback = callback;

                _request = new DeclineRequest()
                {
                    Parameters = new DeclineRequestParams()
                    {
                        Code = code,
                        Identity = DAOBase.IDENTITY,
                        BetId = bet.Id,
                        BetValue = bet.Value,
                        GameId = gameId
                    }
                };

                // The reply goes through the enter-matching handler, which reads it only when it
                // is an EnterMatchingResponse and otherwise just frees the slot.
                SendRequest(_request, OnCompletedEnterMatching);
            }
        }

        public void SendAcceptQuery(string code, string gameId, Bet bet, Action callback)
        {
            if (_request == null && Data.Status == MatchingStatus.none)
            {
                _callback = callback;

                _request = new AcceptRequest()
                {
                    Parameters = new AcceptRequestParams()
                    {
                        Code = code,
                        Identity = DAOBase.IDENTITY, 
                        BetId = bet.Id,
                        BetValue = bet.Value,
                        GameId = gameId
                    }
                };

                SendRequest(_request, OnCompletedBid);
            }
        }

        /// <summary>
        /// Bid, Approve and Disprove send the same BidParams shape and differ only in the request
        /// type; all share the status gate and the bid completion handler.
        /// </summary>
        public void SendBidQuery(string code, int betValue, Action callback = null)
        {
            if (_request == null && Data.Status == MatchingStatus.none)
            {
                _callback = callback;

                _request = new BidRequest()
                {
                    Parameters = new BidParams()
                    {
                        Code = code,
                        Identity = DAOBase.IDENTITY,
                        Bid = betValue
                    }
                };

                SendRequest(_request, OnCompletedBid);
            }
        }

        public void SendApproveQuery(string code, int betValue, Action callback = null)
        {
            if (_request == null && Data.Status == MatchingStatus.none)
            {
                _callback = callback;

                _request = new ApproveRequest()
                {
                    Parameters = new BidParams()
                    {
                        Code = code,
                        Identity = DAOBase.IDENTITY,
                        Bid = betValue
                    }
                };

                SendRequest(_request, OnCompletedBid);
            }
        }

        public void SendDisproveQuery(string code, int betValue, Action callback = null)
        {
            if (_request == null && Data.Status == MatchingStatus.none)
            {
                _callback = callback;

                _request = new DisproveRequest()
                {
                    Parameters = new BidParams()
                    {
                        Code = code,
                        Identity = DAOBase.IDENTITY,
                        Bid = betValue
                    }
                };

                SendRequest(_request, OnCompletedBid);
            }
        }

        public void SendOfferBidQuery(string code, Action callback = null)
        {
            if (_request == null && Data.Status == MatchingStatus.none)
            {
                _callback = callback;

                _request = new OfferBidRequest()
                {
                    Parameters = new InviteFriendSyncParams()
                    {
                        Code = code,
                        Identity = DAOBase.IDENTITY,
                    }
                };

                SendRequest(_request, OnCompletedBid);
            }
        }

        /// <summary>
        /// Handles Accept, Bid, Approve, Disprove and OfferBid replies. An Ok reply is cast to
        /// BiddingResponse and its Result read; a failed or missing reply frees the slot without
        /// calling back.
        /// </summary>
        void OnCompletedBid()
        {
            if (_request != null && _request.Response != null && _request.Response.Ok)
            {
                Read<BiddingResult>(((BiddingResponse)_request.Response).Result);

                // The slot is freed before the callback so the callback can start the next
                // request.
                _request = null;
                if (_callback != null)
                {
                    _callback();
                }
            }
            else
            {
                _request = null;
            }
        }
        // покинуть матчинг
        public void SendLeaveMatchingQuery(Action callback)
        {
            // No slot check here: the status is reset, then _request and _callback are
            // overwritten, so the wrapper ignores the reply to any request that was still pending.
            this.Data.Status = MatchingStatus.none;

            _request = new LeaveMatchingRequest()
            {
                Parameters = new ClientMatchingRequestParams()
                {
                    Identity = DAOBase.IDENTITY
                }
            };
            _callback = callback;
            SendRequest(_request, OnCompletedLeaveMatching);
        }

        // сервер запущен
        public void SendServerStartedQuery(string battleId, string host, int port, string map)
        {
            // Report carrying only battle and connection data, with no identity; no callback is
            // stored and the completion handler does not read the reply.
            if (_request == null)
            {
                _request = new ServerStartedRequest()
                {
                    Parameters = new ServertMatchingRequestParams()
                    {
                        BattleId = battleId,
                        ConnectionData = new ConnectionData()
                        {
                            Host = host,
                            Port = port,
                            Map = map
                        }
                    }
                };

                SendRequest(_request, OnCompletedServerStarted);
            }
        }

        // битва завершилась
        public void SendBattleIsFinishedQuery(string battleId, string winnerId, string loserId, string betId, int betValue, bool isDraw, BattleType battleType)
        {
            // The bet and outcome travel in Results, with the battle id repeated at both levels;
            // completion only frees the slot.
            if (_request == null)
            {
                _request = new BattleFinishedRequest()
                {
                    Parameters = new BattleFinishedRequestParams()
                    {
                        BattleId = battleId,
                        Results = new BattleFinishedResults()
                        {
                            BattleId = battleId,
                            WinnerId = winnerId,
                            LoserId = loserId,
                            BetId = betId,
                            BetValue = betValue,
                            IsDraw = isDraw,
                            BattleType = battleType
                        }
                    }
                };

                SendRequest(_request, OnCompletedBattleIsFinished);
            }
        }

        // отправка запроса на получения статуса матчинга
        public void SendCallCheckStatusQuery(Action callback)
        {
            // Starts unconditionally, replacing any pending request and callback, and routes the
            // reply to the enter-matching handler, so its Result is read as a MatchingResult.
            _request = new CheckStatusRequest()
            {
                Parameters = new ClientMatchingRequestParams()
                {
                    Identity = DAOBase.IDENTITY
                }
            };

            _callback = callback;

            SendRequest(_request, OnCompletedEnterMatching);
        }

        public void SendGetBattleResultQuery(string battleId, Action callback)
        {
            if (_request == null)
            {
                _callback = callback;

                _request = new GetBattleResultRequest()
                {
                    Parameters = new GetBattleResultRequestParams()
                    {
                        Identity = DAOBase.IDENTITY,
                        BattleId = battleId
                    }
                };

                SendRequest(_request, OnGetBattleResultCompletedHandler);
            }
        }

        void OnGetBattleResultCompletedHandler()
        {
            // The type test comes before Ok, so a null or different response falls to the else
            // branch without a cast.
            if (_request != null && 
                _request.Response is GetBattleResultResponse && 
                _request.Response.Ok) {

                Read<GetBattleResult>(((GetBattleResultResponse)_request.Response).Result);

                _request = null;
                if (_callback != null)
                {
                    _callback();
                }
            }
            else 
            {
                _request = null;
            }
        }

        
        /// <summary>
        /// Shared by enter, decline and status-check requests. Unlike the bid handler it does not
        /// test Ok: any EnterMatchingResponse has its Result read and the callback run.
        /// </summary>
        void OnCompletedEnterMatching()
        {
            if (_request != null && _request.Response is EnterMatchingResponse)
            {
                Read<MatchingResult>(((EnterMatchingResponse)_request.Response).Result);

                _request = null;
                if(_callback != null) {
                    _callback();
                }
            }
            else
            {
                _request = null;
            }
        }

        /// <summary>
        /// A reply of another type, or none at all, frees the slot without reading or calling back.
        /// </summary>
        void OnCompletedInviteFriend()
        {
            if (_request != null && _request.Response is InviteFriendResponse)
            {
                Read<InviteFriendResult>(((InviteFriendResponse)_request.Response).Result);

                _request = null;
                if (_callback != null)
                {
                    _callback();
                }
            }
            else
            {
                _request = null;
            }
        }

        /// <summary>
        /// Leave replies carry a MatchingResult, read with the same result type as enter replies.
        /// </summary>
        void OnCompletedLeaveMatching()
        {
            if (_request != null && _request.Response is LeaveMatchingResponse)
            {
                Read<MatchingResult>(((LeaveMatchingResponse)_request.Response).Result);

                _request = null;
                if (_callback != null)
                {
                    _callback();
                }
            }
            else
            {
                _request = null;
            }
        }

        /// <summary>
        /// Server-started and battle-finished completions only free the slot; their replies are
        /// never read.
        /// </summary>
        void OnCompletedServerStarted()
        {
            _request = null;
        }

        void OnCompletedBattleIsFinished()
        {
            _request = null;
        }
    }
}

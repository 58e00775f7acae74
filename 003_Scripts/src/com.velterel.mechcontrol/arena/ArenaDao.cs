/*
 * Builds and sends arena requests, reads successful results into ArenaData, and reports failures
 * through a failure callback set by the owner. Each public method fills the shared _request field
 * with a new typed request and sends it through a private SendRequest. On completion, that
 * SendRequest puts the completed request back into _request before running its handler.
 * GetParameters, CreateNew and GetList read their typed results through the reader chain given to
 * the base. Close, Exit, Select and Ready share OnCompletedHandler, which only reports failure.
 * Every handler ends by setting _request to null.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Error;
using com.VelteRel.Arena;
using com.VelteRel.Web;
using JetBrains.Annotations;

namespace com.VelteRel.Arena
{
    public class ArenaDao : DAOBase
    {
        #region Private Fields

        /// <summary>
        /// Holds the request whose completion is being handled; the private SendRequest restores it
        /// before each handler runs.
        /// </summary>
        private RequestBase _request;

        private Action<bool> _callback;

        /// <summary>
        /// Set by the owning model through CallbackFaild and invoked with the server error code.
        /// </summary>
        private Action<string> _callbackFaild;

        private Action<bool> _callbackArenaCreate;

        private Action<bool> _callbackArenaList;
    
        #endregion


        /// <summary>
        /// Results read on success go through this nested reader chain, and Data casts back the
        /// ArenaData given here.
        /// </summary>
        public ArenaDao(IWebController webController)
                : base(new ArenaData(), webController,
                        new ArenaListDsr(new SimpleArenaDSR(new ArenaParametrsDsr(new ArenaDsr()))))
        {
        }


        public ArenaData Data
        {
            get { return (ArenaData) base.Data; }
        }

        /// <summary>
        /// Write-only; the Arena model sets it in its constructor.
        /// </summary>
        public Action<string> CallbackFaild
        {
            set { _callbackFaild = value; }
        }
        
        #region Get Parameters
        public void GetParameters()
        {
            _request = null;
            DebugManager.Log("SendGetParameters = " + _request);
            if (_request == null)
            {
                // No callback is stored for this request, so the caller hears only of failures.
                _request = new GetArenaParametersRequest()
                    {
                        Parameters = new SimpleArenaParameters()
                            {
                                Identity = IDENTITY,
                            }
                    };
                SendRequest(_request, OnCompletedGetParameters);
            }
        }
        /// <summary>
        /// Runs after the private SendRequest has put the completed request back into _request, so
        /// the outer null check passes.
        /// </summary>
        private void OnCompletedGetParameters()
        {
            if (_request != null)
            {   
                if (_request.Response != null)
                {
                    // A response that is Ok but of another type is treated as a failure and
                    // reported with its error code.
                    if (_request.Response.Ok && _request.Response is GetArenaParametersResponse)
                    {
                        DebugManager.Log("GetArenaParametersResponse");
                        Read(((GetArenaParametersResponse)_request.Response).Result);
                        _request = null;
                    }
                    else
                    {
                        SendFaild(_request, _request.Response.Error.Code);

                        _request = null;
                    }
                    
                }
                _request = null;
            }
        }
        #endregion

        #region CreateNew
        public void CreateNew(int WeaponGroupId, int Betid, int hp, Action<bool> callbackArenaCreate = null)
        {
            _request = null;
            if (_request == null)
            {
                // The model passes weapon group, bet and hit points in this order as w, b and hp.
                _request = new CreateNewArenaRequest()
                    {
                        Parameters = new CreateNewArenaRequestParams()
                            {
                                Identity = IDENTITY,
                                weaponGroupId = WeaponGroupId,
                                betId = Betid,
                                arenaHp = hp
                            }
                    };
                // Stored before sending so the handler can report true or false to the caller that
                // started this creation.
                _callbackArenaCreate = callbackArenaCreate;
                DebugManager.Log("CreateNewArena = " + _request);
                SendRequest(_request, OnCreateNewArenaCompletedHandler);
            }
        }

        private void OnCreateNewArenaCompletedHandler()
        {
            if (_request != null)
            {
                if (_request.Response != null)
                {
                    DebugManager.Log("CreateNewArena Response = " + _request.Response.Ok);
                    if (_request.Response.Ok && _request.Response is SimpleArenaResponse)
                    {
                        Read(((SimpleArenaResponse)(_request.Response)).Result);
                        if (_callbackArenaCreate != null)
                            _callbackArenaCreate(true);
                        _request = null;
                    }
                    else
                    {
                        // The create callback hears false before the failure callback runs, so the
                        // model's OnCreate subscribers are told first.
                        if (_callbackArenaCreate != null)
                            _callbackArenaCreate(false);
                        SendFaild(_request, _request.Response.Error.Code);

                        _request = null;
                    }

                }
                _request = null;
            }
        }
        #endregion

        #region GetList
        public void GetList(string Currency, Action<bool> callbackList = null)
        {
            _request = null;
        
            DebugManager.Log("GetArenaList = " + _request);
            if (_request == null)
            {
                _request = new GetArenaListsRequest()
                    {
                        Parameters = new GetArenaListsRequestParams()
                            {
                                Identity = IDENTITY,
                                currency = Currency
                            }
                    };
                // The list callback is replaced on every call, so a pending list request reports
                // to the most recent caller's callback.
                _callbackArenaList = callbackList;
            }
            SendRequest(_request, OnCompletedArenaList);
        }
        private void OnCompletedArenaList()
        {
            if (_request != null)
            {
                if (_request.Response != null)
                {
                    if (_request.Response.Ok &&  _request.Response is GetArenaListsResponse)
                    {
                        Read(((GetArenaListsResponse)(_request.Response)).Result);
                        if (_callbackArenaList != null)
                            _callbackArenaList(true);
                        _request = null;
                    }
                    else
                    {
                        // Failure handling mirrors creation: the list callback hears false, then
                        // the failure callback gets the error code.
                        if (_callbackArenaList != null)
                            _callbackArenaList(false);
                        SendFaild(_request, _request.Response.Error.Code);
                        _request = null;
                    }
                }
                _request = null;
            }
        }
        #endregion

        #region Close
        public void Close(int ArenaId)
        {
            _request = null;
            DebugManager.Log("Close = " + _request);
            if (_request == null)
            {
                _request = new CloseArenaRequest()
                    {
                        Parameters = new CloseArenaRequestParams()
                            {
                                Identity = IDENTITY,
                                arenaId = ArenaId
                            }
                    };
                // Close has no result to read; OnCompletedHandler only reports a failure code.
                SendRequest(_request, OnCompletedHandler);
            }
        }
        #endregion

        #region Exit
        public void Exit(int ArenaId)
        {
            _request = null;
            DebugManager.Log("Exit = " + _request);
            if (_request == null)
            {
                _request = new ExitArenaRequest()
                    {
                        Parameters = new ExitArenaRequestParams()
                            {
                                Identity = IDENTITY,
                                arenaId = ArenaId
                            }
                    };
                SendRequest(_request, OnCompletedHandler);
            }
        }
        #endregion

        #region Select
        public void Select(int ArenaId, [CanBeNull] Action<bool> back = null)
        {
            _request = null;
            DebugManager.Log("Select = " + _request);
            if (_request == null)
            {
                _request = new AcceptArenaRequest()
                    {
                        Parameters = new AcceptArenaRequestParams()
                            {
                                Identity = IDENTITY,
                                arenaId = ArenaId
                            }
                    };
                SendRequest(_request, OnCompletedHandler);
            }
        }
        #endregion

        #region Ready
        /// <summary>
        /// Maps the model's ReadyToBattle arguments: the arena id, the ready flag and the weapon id
        /// go to arenaId, ready and weaponId.
        /// </summary>
        public void Ready(int ArenaId, bool _Ready, int wId)
        {
            _request = null;
            DebugManager.Log("Ready = " + _request);
            if(_request ==null)
            {
                _request = new ReadyArenaRequest()
                {
                    Parameters = new ReadyArenaRequestParams()
                    {
                        Identity = IDENTITY,
                        arenaId = ArenaId,
                        ready = _Ready,
                        weaponId = wId
                    }
                };
            }

            SendRequest(_request, OnCompletedHandler);
        }

        
        #endregion

        private void OnCompletedHandler()
        {
            // Response is set by WebController before the request's Completed runs, so it is
            // available here.
            var ok = _request.Response.Ok;
            if (ok == true)
            {
                _request = null;
            }
            else
            {
                // A failed response is reported with its error code; a successful one only clears
                // _request.
                SendFaild(_request, _request.Response.Error.Code);

                _request = null;
            }
        }
        /// <summary>
        /// Hides the base SendRequest so every arena request goes through this wrapper. Each public
        /// method overwrites _request when called. The wrapper therefore writes back the request
        /// that actually completed before the handler runs, so the handler reads that request's
        /// Response even if another call was made meanwhile.
        /// </summary>
        private new void SendRequest(RequestBase request, Action onCompleted)
        {
            base.SendRequest(request, () =>
            {
                _request = request;
                onCompleted();
            });
        }

        /// <summary>
        /// Passes the error code of the request's response to the failure callback, if one is set.
        /// </summary>
        private void SendFaild(RequestBase _req, string code)
        {
            RequestBase request = _req;
            if (_callbackFaild != null)
            {
                _callbackFaild(request.Response.Error.Code);
            }
            request = null;
            _req = null;
        }
    }
}

/*
 * Drives the client's matchmaking and battle-result flow over MatchingDao: each public action
 * sends one query and raises its event from the completion callback. EnterMatching and
 * GetBattleResult start polling loops that share _countOfRepeat, _time and _isEnterMatchingGoOn.
 * After each reply a handler reads Data, and to ask again CheckCountOfRepeat spends one attempt
 * and arms _time, whose OnCompleted runs OnCompletedTime to send the next query. The timer
 * advances through UpdateValueExtrapolator, so the caller must keep ticking it for re-checks to
 * happen. _isEnterMatchingGoOn picks which query a re-check sends, so the last method to set it
 * decides the loop.
 */
using com.VelteRel.Configuration.Data;
using com.VelteRel.Debug;
using com.VelteRel.Extrapolator;
using com.VelteRel.Matching.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Matching
{
    public class Matching : ModelBase
    {
        public event System.Action OnStarted;

        public event System.Action OnCanceled;

        public event System.Action OnOpponentNotFound;

        public event System.Action OnGotBattleResult;

        public event System.Action OnNotFoundBattleResult;

        public event System.Action<string> OnGotInvitationCode;

        public event System.Action OnApproveBet;

        public event System.Action OnDisproveBet;

        public event System.Action OnOfferBid;

        public event System.Action OnAccept;

        public event System.Action OnDecline;

        public event System.Action OnBid;

        public event System.Action OnMainMenu;

        /// <summary>
        /// Re-checks left in the current polling loop; CheckCountOfRepeat spends one per armed
        /// retry.
        /// </summary>
        private int _countOfRepeat;

        /// <summary>
        /// Retry timer shared by both loops; each loop start, and the first starting reply,
        /// replaces it with a new instance.
        /// </summary>
        private Extrapolator.Extrapolator _time;

        /// <summary>
        /// True makes OnCompletedTime send a status re-check, false makes it repeat the
        /// battle-result query.
        /// </summary>
        private bool _isEnterMatchingGoOn;

        /// <summary>
        /// Kept so OnCompletedTime can repeat the battle-result query for the same battle.
        /// </summary>
        private string _battleId;

        private const int TIME_OUT_TO_TRY = 1;

        /// <summary>
        /// Matchmaking budget: after the initial enter query, up to 20 timed re-checks run while
        /// the status stays matching, and the 21st matching reply finds the count at 0 and ends the
        /// search.
        /// </summary>
        private const int COUNT_OF_ATTEMPS = 20;

        /// <summary>
        /// Set once a starting reply has reset the budget, so later starting replies spend attempts
        /// instead of resetting it again.
        /// </summary>
        private bool _isStartingStatus;

        public Matching(IWebController webController) : base(new MatchingDao(webController))
        {
        }

        /// <summary>
        /// The cast holds because the constructor always hands the base a MatchingDao.
        /// </summary>
        protected MatchingDao Dao
        {
            get { return (MatchingDao) base.Dao; }
        }

        /// <summary>
        /// Reply data that the handlers below read after each query completes.
        /// </summary>
        public MatchingData Data
        {
            get { return Dao.Data; }
        }

        public void BattleTraining()
        {
            Dao.SendBattleTrainingQuery();
        }

        public void MainMenu()
        {
            Dao.SendMainMenuQuery(() =>
                                  {
                                      if (OnMainMenu != null)
                                          OnMainMenu();
                                  });
        }

        /// <summary>
        /// Resets the polling state before the enter query: status re-checks, a cleared starting
        /// flag, a full budget of 20 and a fresh timer; the reply goes to OnCompleteEnterMatching.
        /// </summary>
        public void EnterMatching(string gameId, Bet bet, string code = null)
        {
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            _countOfRepeat = COUNT_OF_ATTEMPS;
            _time = new Extrapolator.Extrapolator(TIME_OUT_TO_TRY);
            Dao.SendEnterMatchingQuery(code, gameId, bet, OnCompleteEnterMatching);
        }

        /// <summary>
        /// Prepares the same polling fields from the caller's timeout and count, but its callback
        /// only reports Data.Code, and no re-check is armed here.
        /// </summary>
        public void InviteFriend(string friendId, string gameId, Bet bet, int timeoutToTry, int countOfRepeat)
        {
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            _countOfRepeat = countOfRepeat;
            _time = new Extrapolator.Extrapolator(timeoutToTry);
            Dao.SendInviteFriendQuery(friendId, gameId, bet, () =>
                                                             {
                                                                 if (OnGotInvitationCode != null)
                                                                     OnGotInvitationCode(Data.Code);
                                                             });
        }

        public void Decline(string code, string gameId, Bet bet)
        {
            Dao.SendDeclineQuery(code, gameId, bet, () =>
                                                    {
                                                        if (OnDecline != null)
                                                            OnDecline();
                                                    });
        }

        public void Accept(string code, string gameId, Bet bet, int timeoutToTry, int countOfRepeat)
        {
            Dao.SendAcceptQuery(code, gameId, bet, () =>
                                                   {
                                                       if (OnAccept != null)
                                                           OnAccept();
                                                   });
        }

        public void SetBid(string code, int betValue)
        {
            // Points later re-checks at the matching status and clears the starting flag so the
            // next starting reply resets the budget; ApproveBet, DisproveBet and OfferBid do the
            // same.
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            Dao.SendBidQuery(code, betValue, () =>
                                             {
                                                 if (OnBid != null)
                                                     OnBid();
                                             });
        }

        public void ApproveBet(string code, int betValue)
        {
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            Dao.SendApproveQuery(code, betValue, () =>
                                                 {
                                                     if (OnApproveBet != null)
                                                         OnApproveBet();
                                                 });
        }

        public void DisproveBet(string code, int betValue)
        {
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            Dao.SendDisproveQuery(code, betValue, () =>
                                                  {
                                                      if (OnDisproveBet != null)
                                                          OnDisproveBet();
                                                  });
        }

        public void OfferBid(string code)
        {
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            Dao.SendOfferBidQuery(code, () =>
                                        {
                                            if (OnOfferBid != null)
                                                OnOfferBid();
                                        });
        }


        /// <summary>
        /// Switches re-checks to the battle-result query for this battle id, using the caller's
        /// budget and timer.
        /// </summary>
        public void GetBattleResult(string battleId, int timeoutToTry, int countOfRepeat)
        {
            _isEnterMatchingGoOn = false;
            _battleId = battleId;
            _countOfRepeat = countOfRepeat;
            _time = new Extrapolator.Extrapolator(timeoutToTry);
            Dao.SendGetBattleResultQuery(_battleId, OnGetBattleResultCompletedHandler);
        }

        public void LeaveMatching()
        {
            // The timer exists only once a loop has started; it is stopped and zeroed before the
            // leave query is sent.
            if (_time != null)
            {
                _time.Stop();
                _time.Value = 0;
            }
            Dao.SendLeaveMatchingQuery(() =>
                                       {
                                           if (OnCanceled != null)
                                               OnCanceled();
                                       });
        }

        public void ServerStarted(string battleId, string host, int port, string map)
        {
            Dao.SendServerStartedQuery(battleId, host, port, map);
        }

        public void BattleIsFinished(string battleId, string winnerId, string loserId, string betId, int betValue, bool isDraw, BattleType battleType)
        {
            Dao.SendBattleIsFinishedQuery(battleId, winnerId, loserId, betId, betValue, isDraw, battleType);
        }

        /// <summary>
        /// Spends one attempt, arms the timer and returns true, or returns false without arming
        /// when the budget is 0. The handler is subscribed on each call and removed again in
        /// OnCompletedTime, so it stays attached once per cycle.
        /// </summary>
        private bool CheckCountOfRepeat()
        {
            if (_countOfRepeat > 0)
            {
                _countOfRepeat--;
                _time.OnCompleted += OnCompletedTime;
                _time.Reset();
                _time.Start();
                return true;
            }
            return false;
        }

        private void OnGetBattleResultCompletedHandler()
        {
            // Status strings are compared exactly; any other value, including battleHostFailed,
            // raises no event and arms no re-check, so the loop ends there.
            switch (Data.StatusSearchBattleResult)
            {
                case "notFound":
                    // With countOfRepeat 3, three notFound replies trigger re-checks and the
                    // fourth raises OnNotFoundBattleResult.
                    if (!CheckCountOfRepeat())
                    {
                        if (OnNotFoundBattleResult != null)
                            OnNotFoundBattleResult();
                    }
                    break;
                case "ok":
                    if (OnGotBattleResult != null)
                        OnGotBattleResult();
                    break;
                case "battleHostFailed":
                    break;
            }
        }

        private void OnCompleteEnterMatching()
        {
            DebugManager.Log("checkStatus: " + System.DateTime.Now.ToString() + " : Data.Status=" + Data.Status + " : _countOfRepeat=" + _countOfRepeat +
                             " : _isStartingStatus=" + _isStartingStatus);
            switch (Data.Status)
            {
                // Still searching: the flag is cleared so a later starting reply restarts the
                // budget, and then the code either re-checks or gives up by leaving and reporting
                // no opponent.
                case MatchingStatus.matching:
                    _isStartingStatus = false;
                    if (!CheckCountOfRepeat())
                    {
                        LeaveMatching();
                        if (OnOpponentNotFound != null)
                            OnOpponentNotFound();
                    }
                    break;
                case MatchingStatus.starting:
                    // First starting reply: resets the budget to 20, swaps in a timer built with 2
                    // and checks the status again at once instead of waiting.
                    if (!_isStartingStatus)
                    {
                        _isStartingStatus = true;
                        _countOfRepeat = COUNT_OF_ATTEMPS;
                        _time = new Extrapolator.Extrapolator(2);
                        Dao.SendCallCheckStatusQuery(OnCompleteEnterMatching);
                    }
                    else
                    {
                        // Repeated starting replies spend the same attempt budget that matching
                        // replies use.
                        if (!CheckCountOfRepeat())
                        {
                            LeaveMatching();
                            if (OnOpponentNotFound != null)
                                OnOpponentNotFound();
                        }
                    }
                    break;
                case MatchingStatus.started:
                    // Started: clears the invitation code and the flag, halts the timer and raises
                    // OnStarted; no further re-check is armed.
                    Data.Code = null;
                    _isStartingStatus = false;
                    _time.Stop();
                    _time.Value = 0;
                    if (OnStarted != null)
                        OnStarted();
                    break;
                case MatchingStatus.none:
                    // None ends the loop like started but reports no opponent, without sending a
                    // leave query.
                    Data.Code = null;
                    _isStartingStatus = false;
                    _time.Stop();
                    _time.Value = 0;
                    if (OnOpponentNotFound != null)
                        OnOpponentNotFound();
                    break;
            }
        }

        private void OnCompletedTime()
        {
            // Unsubscribes first, so the next CheckCountOfRepeat leaves exactly one handler
            // attached.
            _time.OnCompleted -= OnCompletedTime;
            if (_isEnterMatchingGoOn)
                Dao.SendCallCheckStatusQuery(OnCompleteEnterMatching);
            else
                Dao.SendGetBattleResultQuery(_battleId, OnGetBattleResultCompletedHandler);
        }

        public override void UpdateValueExtrapolator(float dlValue = 0)
        {
            // Passes the tick to the timer negated; does nothing until a loop has created a timer.
            if (_time != null)
                _time.Update(-dlValue);
        }

        public void Finish()
        {
            // Sets the status to none on the shared Data.
            Data.Status = MatchingStatus.none;
        }
    }
}

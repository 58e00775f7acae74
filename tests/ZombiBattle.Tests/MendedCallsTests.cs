/*
 * Tests the Friends, AccountDAO, Duels and Matching classes against a scripted in-memory transport
 * instead of a network. Each test queues raw JSON results with Transport.Answer, calls the class
 * under test, then calls Transport.Deliver, which completes every request sent so far and runs the
 * callbacks synchronously. Answers are handed out purely in send order, so the queue must follow
 * the order in which requests are issued. Sent counts the requests, so a test can tell whether a
 * call was held back, repeated or never made.
 */
using com.VelteRel.Account;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Duels;
using com.VelteRel.Friends;
using com.VelteRel.Matching;
using com.VelteRel.Serializer;
using com.VelteRel.Web;
using Xunit;

namespace ZombiBattle.Tests
{
    public class MendedCallsTests
    {
        /// <summary>
        /// Error fragment spliced into every envelope built by Answer, so each reply has the same
        /// shape with ok set to true.
        /// </summary>
        private const string Error = "\"error\":{\"name\":\"\",\"message\":\"\",\"code\":\"\"}";

        /// <summary>
        /// A request that never reports an error (IsError false, Message null) and carries a fixed
        /// body. It stays incomplete until Complete sets IsCompleted and raises Completed, so the
        /// Transport decides when callbacks run.
        /// </summary>
        private sealed class Reply : ITransportRequest
        {
            public Reply(string body)
            {
                ResponseData = body;
            }

            public event Action Completed;
            public bool IsCompleted { get; private set; }
            public bool IsError => false;
            public string Message => null;
            public string ResponseData { get; }

            public void Complete()
            {
                IsCompleted = true;
                Completed?.Invoke();
            }
        }

        internal sealed class Transport : ITransportWrapper
        {
            /// <summary>
            /// _results holds the envelopes in the order they will be handed out. _pending holds
            /// replies already sent but not yet delivered.
            /// </summary>
            private readonly Queue<string> _results = new Queue<string>();
            private readonly List<Reply> _pending = new List<Reply>();

            public int Sent { get; private set; }

            /// <summary>
            /// The result is concatenated unescaped, so it must be valid JSON text. Returning this
            /// lets answers be chained in the order the requests will be sent.
            /// </summary>
            public Transport Answer(string result)
            {
                _results.Enqueue("{\"ok\":true," + Error + ",\"result\":" + result + "}");
                return this;
            }

            /// <summary>
            /// The uri and data are ignored, so replies match requests by order alone. Sending more
            /// requests than answers were queued makes Dequeue throw InvalidOperationException.
            /// </summary>
            public ITransportRequest Send(Uri uri, string data)
            {
                Sent++;
                var reply = new Reply(_results.Dequeue());
                _pending.Add(reply);
                return reply;
            }

            public void Deliver()
            {
                // _pending is copied and cleared before any callback runs. A request sent from
                // inside a callback therefore lands in the fresh list and waits for the next
                // Deliver, and the list is never changed while it is being enumerated.
                var replies = _pending.ToArray();
                _pending.Clear();
                foreach (var reply in replies)
                {
                    reply.Complete();
                }
            }
        }

        internal static WebController Web(Transport transport)
        {
            // Send ignores the loopback URI. JsonFxSerializer parses the envelopes that Answer
            // builds.
            return new WebController(transport, new Uri("http://127.0.0.1/"), new JsonFxSerializer());
        }

        [Fact]
        public void RejectingAFriendshipRequestTakesItOffTheList()
        {
            // Two answers in send order: first the list with one friend in the waiting state, then
            // the reply to the rejection.
            var transport = new Transport()
                .Answer("{\"friends\":[{\"id\":\"f1\",\"nickname\":\"Bob\",\"state\":\"waiting\",\"online\":true,\"battle\":false}]}")
                .Answer("{\"friendId\":\"f1\",\"message\":\"\"}");
            var friends = new Friends(Web(transport));

            friends.GetFriendshipList();
            transport.Deliver();
            // The single waiting friend is counted as a request.
            Assert.Equal(1, friends.Data.CountRequest);

            friends.RejectFriendship("f1");
            transport.Deliver();

            Assert.False(friends.Data.Has("f1"));
            Assert.Equal(0, friends.Data.CountRequest);
        }

        [Fact]
        public void PvERewardCallsBackWhenTheServerTakesIt()
        {
            var transport = new Transport().Answer("{}");
            var calledBack = false;

            // The callback's argument is ignored; only the fact that it was invoked is checked.
            new AccountDAO(Web(transport)).SendPvERewardQuery(100, null, _ => calledBack = true);
            transport.Deliver();

            Assert.True(calledBack);
        }

        [Fact]
        public void DuelListWithoutAPendingRequestOfOneselfIsRead()
        {
            // One duel in the waiting state from another user, so it counts as one request.
            var transport = new Transport().Answer("{\"duels\":[{\"duelId\":\"d1\",\"userName\":\"Bob\",\"betId\":\"2\",\"state\":\"waiting\"}]}");
            var duels = new Duels(Web(transport));

            duels.GetDuelList();
            transport.Deliver();

            Assert.Equal(1, duels.Data.CountRequest);
        }

        [Fact]
        public void BattleResultIsAskedAgainAfterTheTimeoutUntilTheRepeatsRunOut()
        {
            var transport = new Transport()
                .Answer("{\"status\":\"notFound\"}")
                .Answer("{\"status\":\"notFound\"}");
            var matching = new Matching(Web(transport));
            var notFound = 0;
            matching.OnNotFoundBattleResult += () => notFound++;

            // Advancing the extrapolator by 1.5 after the first answer sends nothing. A further 1,
            // making 2.5 in total, triggers the second request. Only one of the two notFound
            // answers raises OnNotFoundBattleResult.
            matching.GetBattleResult("b1", 2, 1);
            transport.Deliver();
            matching.UpdateValueExtrapolator(1.5f);
            Assert.Equal(1, transport.Sent);

            matching.UpdateValueExtrapolator(1f);
            transport.Deliver();

            Assert.Equal(2, transport.Sent);
            Assert.Equal(1, notFound);
        }

        [Fact]
        public void MainMenuAndTrainingQueriesWaitWhileEnteringTheQueueIsPending()
        {
            var transport = new Transport()
                .Answer("{\"status\":\"matching\"}")
                .Answer("{\"nextDuelStartsIn\":\"0\"}")
                .Answer("{}");
            var matching = new Matching(Web(transport));

            // MainMenu and BattleTraining are issued while EnterMatching's reply is still
            // undelivered. Sent stays at 1, so neither went out, and the two extra queued answers
            // are never consumed.
            matching.EnterMatching("666", new Bet { Id = "3", Value = 100 });
            matching.MainMenu();
            matching.BattleTraining();
            transport.Deliver();

            Assert.Equal(1, transport.Sent);
            Assert.Equal(MatchingStatus.matching, matching.Data.Status);
        }

        [Fact]
        public void LeavingWhileEnteringTheQueueIsPendingCancelsAndStopsPolling()
        {
            var transport = new Transport()
                .Answer("{\"status\":\"matching\"}")
                .Answer("{\"status\":\"none\"}");
            var matching = new Matching(Web(transport));
            var canceled = 0;
            matching.OnCanceled += () => canceled++;

            // LeaveMatching is called before EnterMatching's reply arrives. Deliver then lets the
            // cancel go out as the second send. Advancing by 1.5 afterwards must send no status
            // poll: a third send would dequeue from the empty queue and throw.
            matching.EnterMatching("666", new Bet { Id = "3", Value = 100 });
            matching.LeaveMatching();
            transport.Deliver();
            matching.UpdateValueExtrapolator(1.5f);

            Assert.Equal(1, canceled);
            Assert.Equal(2, transport.Sent);
        }
    }
}

// Stand-in for the game server's play side (the real server can't be had): random and friend matching with bids,
// duels, arenas, and the battles it starts as battle server processes and settles when they report.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZombiBattle.WebApi
{
    internal class Battle
    {
        public string Id, BetId, Currency, Code, Map, Host;
        public int Value, Hp, Port;
        public Account[] Players;
        public string[] Ids, Weapons;
        public bool Started, Finished, Draw;
        public Account Winner, Loser;
        public Duel Duel;
        public Arena Arena;
        public Process Process;
    }

    internal class Invite
    {
        public string Code;
        public int Bid, Bidder;
        public Account[] Players;
        public readonly bool[] Ready = new bool[2];
    }

    internal class Duel
    {
        public string Id;
        public Bet Bet;
        public Account Owner, Acceptor;
        public DateTime At, Till;
        public bool Told;
        public readonly HashSet<Account> Ready = new();
        public Battle Battle;
    }

    internal class Arena
    {
        public int Id, WeaponGroupId, Hp;
        public ArenaBet Bet;
        public Account Owner, Guest;
        public readonly Dictionary<Account, string> Ready = new();
        public Battle Battle;
    }

    internal partial class State
    {
        private readonly string _battleServer;
        private readonly Dictionary<string, Account> _queues = new();
        private readonly Dictionary<string, Invite> _invites = new();
        private readonly Dictionary<string, Battle> _battles = new();
        private readonly Dictionary<string, Duel> _duels = new();
        private readonly Dictionary<int, Arena> _arenas = new();

        public string MatcherUri;

        private void RoutePlay()
        {
            On("/api/menu", "mainMenu", (a, p) => new { nextDuelStartsIn = Seconds(_duels.Values.Where(d => d.Acceptor != null && !d.Told && Both(d).Contains(a)).Select(d => d.At).DefaultIfEmpty(DateTime.Now).Min()).ToString() });
            On("/matcher", "enterMatching", EnterMatching);
            On("/matcher", "checkStatus", (a, p) => Status(a));
            On("/matcher", "leaveMatching", LeaveMatching);
            On("/api/v1/internal", "battleTraining", (a, p) => new { });
            On("/api/v1/internal", "getBattleResult", GetBattleResult);
            Open("/battle", "serverStarted", ServerStarted);
            Open("/battle", "battleFinished", BattleFinished);
            On("/api/v1/matcher/inviteSync", "inviteFriend", InviteFriend);
            On("/api/v1/matcher/inviteSync", "accept", (a, p) => Bidding(a, p, (inv, me) => Rebid(inv, 0, inv.Bid)));
            On("/api/v1/matcher/inviteSync", "bid", (a, p) => Bidding(a, p, (inv, me) => inv.Bid = Rebid(inv, me, I(p, "bid"))));
            On("/api/v1/matcher/inviteSync", "offerBid", (a, p) => Bidding(a, p, (inv, me) => Rebid(inv, me, inv.Bid)));
            On("/api/v1/matcher/inviteSync", "approve", (a, p) => Bidding(a, p, (inv, me) => Approve(inv, me, I(p, "bid"), true)));
            On("/api/v1/matcher/inviteSync", "disprove", (a, p) => Bidding(a, p, (inv, me) => Approve(inv, me, I(p, "bid"), false)));
            On("/api/v1/matcher/inviteSync", "decline", Decline);
            On("/api/v1/duel", "getDuelsSettings", (a, p) => new { bets = Config.DuelBets.Select(b => new { betId = b.Id, betName = b.Name, betCustom = b.Custom, isActive = true, betValue = b.Value, betMoneyType = b.Currency }), period = Config.DuelPeriod });
            On("/api/v1/duel", "sendDuelRequest", SendDuel);
            On("/api/v1/duel", "getDuelList", (a, p) => new { duels = _duels.Values.Where(d => d.Acceptor == null).Select(d => DuelJson(d, a, d.Owner == a ? "pending" : "waiting")), hasDuelRequest = _duels.Values.Where(d => d.Acceptor == null && d.Owner == a).Select(d => DuelJson(d, a, "pending")) });
            On("/api/v1/duel", "getAcceptedDuelList", (a, p) => new { duels = _duels.Values.Where(d => d.Acceptor != null && Both(d).Contains(a)).Select(d => DuelJson(d, a, "approved")) });
            On("/api/v1/duel", "acceptDuel", AcceptDuel);
            On("/api/v1/duel", "readyForDuel", ReadyForDuel);
            On("/api/v1/duel", "cancelDuel", CancelDuel);
            On("/api/v1/duel", "readDuelLoss", (a, p) => new { });
            On("/api/v1/arena", "getParameters", (a, p) => new { bets = Config.ArenaBets.Select(b => new { id = b.Id, value = b.Value, currency = b.Currency }) });
            On("/api/v1/arena", "create", CreateArena);
            On("/api/v1/arena", "getList", (a, p) => new { items = _arenas.Values.Where(x => x.Bet.Currency == S(p, "currency") && x.Battle == null).Select(x => new { id = x.Id, betId = x.Bet.Id, weaponGroupId = x.WeaponGroupId, available = x.Guest == null, arenaHp = x.Hp, ownerName = x.Owner.Nickname }) });
            On("/api/v1/arena", "accept", AcceptArena);
            On("/api/v1/arena", "ready", ReadyArena);
            On("/api/v1/arena", "close", CloseArena);
            On("/api/v1/arena", "exit", ExitArena);
        }

        private static int Seconds(DateTime till) => (int)Math.Max(0, (till - DateTime.Now).TotalSeconds);

        private string NewCode()
        {
            string code;
            while (_invites.ContainsKey(code = _random.Next(100000, 1000000).ToString()))
            {
            }

            return code;
        }

        #region Matching

        private static Bet FindBet(Bet[] bets, string id) =>
            bets.FirstOrDefault(b => b.Id == id) ?? throw new ApiError("bets.notFound", "Bet " + id + " is not found");

        private object EnterMatching(Account a, JObject p)
        {
            if (a.Queue != null || a.Battle != null)
            {
                return Status(a);
            }

            var code = S(p, "code");
            var bet = FindBet(Config.Bets, S(p, "betId"));
            var value = bet.Custom ? I(p, "betValue") : bet.Value;
            if (code != "")
            {
                var invite = _invites.GetValueOrDefault(code);
                value = invite != null && invite.Players.Contains(a) && invite.Ready.All(r => r) ? invite.Bid : throw new ApiError("matching.codeNotFound", "No agreed friend battle has code " + code);
            }

            CheckMoney(a, bet.Currency, value);
            var key = code != "" ? "code:" + code : S(p, "gameId") + "/" + bet.Id + "/" + value;
            if (_queues.TryGetValue(key, out var other) && other != a)
            {
                StartBattle(new Battle { Players = new[] { other, a }, BetId = bet.Id, Currency = bet.Currency, Value = value, Code = code });
                _queues.Remove(key);
                _invites.Remove(code);
            }
            else
            {
                _queues[key] = a;
                a.Queue = key;
                a.Code = code;
            }

            return Status(a);
        }

        private static object Status(Account a)
        {
            var b = a.Battle;
            var status = b != null ? (b.Started ? "started" : "starting") : a.Queue != null ? "matching" : "none";
            return new { code = a.Code ?? "", status, clientData = "", battleId = b?.Id ?? "", connData = b != null && b.Started ? Conn(b) : null };
        }

        private static object Conn(Battle b) => new { host = b.Host, port = b.Port, map = b.Map };

        private object LeaveMatching(Account a, JObject p)
        {
            if (a.Queue != null)
            {
                _queues.Remove(a.Queue);
                a.Queue = null;
            }

            if (a.Battle != null && !a.Battle.Started)
            {
                Cancel(a.Battle);
            }

            a.Code = null;
            return Status(a);
        }

        #endregion

        #region Friend battle invitations

        private object InviteFriend(Account a, JObject p)
        {
            var friend = Find(S(p, "friendId"));
            var invite = new Invite { Code = NewCode(), Players = new[] { a, friend }, Bid = I(p, "betValue") };
            _invites[invite.Code] = invite;
            Push(friend, "friendBattleInvitation", new { from = a.Id, code = invite.Code });
            return new { code = invite.Code };
        }

        private static object BidState(Invite invite, int side) =>
            new { bidding = invite.Bidder == side, ready = invite.Ready[side], bid = invite.Bid, oppReady = invite.Ready[1 - side] };

        // The bidder sets the bid and approves it; the other approves it too or offers to bid instead.
        private static int Rebid(Invite invite, int bidder, int bid)
        {
            invite.Bidder = bidder;
            invite.Ready[0] = invite.Ready[1] = false;
            return bid;
        }

        private static void Approve(Invite invite, int side, int bid, bool ready)
        {
            if (bid != invite.Bid)
            {
                throw new ApiError("invite.bidChanged", "The bid has changed to " + invite.Bid);
            }

            invite.Ready[side] = ready;
        }

        // Applies one side's move to the invitation's bidding and tells the other side the new state.
        private object Bidding(Account a, JObject p, Action<Invite, int> move)
        {
            var invite = _invites.GetValueOrDefault(S(p, "code"));
            var me = invite == null ? -1 : Array.IndexOf(invite.Players, a);
            if (me < 0)
            {
                throw new ApiError("invite.notFound", "There is no friend battle with code " + S(p, "code"));
            }

            move(invite, me);
            Push(invite.Players[1 - me], "friendBattleEvent", new { fromId = a.Id, code = invite.Code, state = BidState(invite, 1 - me) });
            return new { state = BidState(invite, me) };
        }

        private object Decline(Account a, JObject p)
        {
            var code = S(p, "code");
            if (_invites.TryGetValue(code, out var invite) && invite.Players.Contains(a))
            {
                _invites.Remove(code);
                Push(invite.Players.First(x => x != a), "friendBattleDecline", new { code });
            }

            return new { code, status = "none", clientData = "", battleId = "" };
        }

        #endregion

        #region Duels

        private static Account[] Both(Duel d) => new[] { d.Owner, d.Acceptor };

        private static object DuelJson(Duel d, Account viewer, string state)
        {
            var other = viewer == d.Owner ? d.Acceptor ?? d.Owner : d.Owner;
            return new { duelId = d.Id, userId = other.Id, betId = d.Bet.Id, userName = other.Nickname, state, scheduledAt = d.At.ToString("HH:mm"), validTill = d.Till.ToString("HH:mm") };
        }

        private static object DuelResult(Duel d, Account to, bool cancel) => new
        {
            duelId = d.Id, result = !cancel && d.Battle?.Winner == to && !d.Battle.Draw, betId = d.Bet.Id,
            winnerValue = cancel ? 0 : d.Bet.Value * 2, cancel, scheduledAt = d.At.ToString("HH:mm")
        };

        private Duel FindDuel(Account a, JObject p, bool open)
        {
            var d = _duels.GetValueOrDefault(S(p, "duelId"));
            return d != null && (open ? d.Acceptor == null && d.Owner != a : Both(d).Contains(a) && d.Battle == null) ? d : throw new ApiError("duels.notActual", "d3");
        }

        private object SendDuel(Account a, JObject p)
        {
            if (!DateTime.TryParseExact(S(p, "scheduledAt"), "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
            {
                throw new ApiError("duels.badTime", "d1");
            }

            var at = DateTime.Today + time.TimeOfDay;
            if (at.AddMinutes(Config.DuelPeriod) <= DateTime.Now)
            {
                throw new ApiError("duels.pastTime", "d2");
            }

            var duel = new Duel { Id = (++_ids).ToString(), Bet = FindBet(Config.DuelBets, S(p, "betId")), Owner = a, At = at, Till = at.AddMinutes(Config.DuelPeriod) };
            CheckMoney(a, duel.Bet.Currency, duel.Bet.Value);
            _duels[duel.Id] = duel;
            return new { duelId = duel.Id, friendName = "", message = "" };
        }

        private object AcceptDuel(Account a, JObject p)
        {
            var duel = FindDuel(a, p, true);
            CheckMoney(a, duel.Bet.Currency, duel.Bet.Value);
            duel.Acceptor = a;
            Push(duel.Owner, "nextDuel", new { startsIn = Seconds(duel.At).ToString() });
            return new { duelId = duel.Id, message = "" };
        }

        private object ReadyForDuel(Account a, JObject p)
        {
            var duel = FindDuel(a, p, false);
            if (!duel.Told)
            {
                throw new ApiError("duels.notActual", "d3");
            }

            var ready = B(p, "ready");
            if (ready)
            {
                duel.Ready.Add(a);
            }
            else
            {
                duel.Ready.Remove(a);
            }

            if (duel.Ready.Count == 2)
            {
                duel.Battle = StartBattle(new Battle { Players = Both(duel), BetId = duel.Bet.Id, Currency = duel.Bet.Currency, Value = duel.Bet.Value, Duel = duel });
            }

            return new { accept = ready };
        }

        private object CancelDuel(Account a, JObject p)
        {
            var duel = FindDuel(a, p, false);
            _duels.Remove(duel.Id);
            if (duel.Acceptor != null)
            {
                Push(duel.Owner == a ? duel.Acceptor : duel.Owner, "duelResult", DuelResult(duel, a, true));
            }

            return new { duelId = duel.Id, message = "" };
        }

        // Open requests expire at validTill; accepted duels call both players at their time and are dropped at validTill.
        private void TickDuels()
        {
            foreach (var d in _duels.Values.ToList())
            {
                if (d.Acceptor == null && DateTime.Now >= d.Till)
                {
                    _duels.Remove(d.Id);
                    Push(d.Owner, "duelRequestExpired", new { duelId = d.Id });
                }
                else if (d.Acceptor != null && !d.Told && DateTime.Now >= d.At)
                {
                    d.Told = true;
                    foreach (var x in Both(d))
                    {
                        Push(x, "timeForDuel", new { duelId = d.Id, fromNick = (x == d.Owner ? d.Acceptor : d.Owner).Nickname, timeLeft = Seconds(d.Till).ToString(), betId = d.Bet.Id });
                    }
                }
                else if (d.Told && d.Battle == null && DateTime.Now >= d.Till)
                {
                    _duels.Remove(d.Id);
                    foreach (var x in Both(d))
                    {
                        Push(x, "duelResult", DuelResult(d, x, true));
                    }
                }
            }
        }

        #endregion

        #region Arena

        // An owner's window sends no arena id (0 or -1): its call is for the arena the player may act on.
        private Arena FindArena(Account a, JObject p, Func<Arena, bool> allowed)
        {
            var arena = I(p, "arenaId") > 0 ? _arenas.GetValueOrDefault(I(p, "arenaId")) : _arenas.Values.FirstOrDefault(allowed);
            return arena != null && allowed(arena) ? arena : throw new ApiError("arena.notAvailable", "The arena is not available", "arena.notAvailable");
        }

        private object CreateArena(Account a, JObject p)
        {
            var group = I(p, "weaponGroupId");
            var arena = new Arena
            {
                Id = ++_ids, Owner = a, WeaponGroupId = group, Hp = I(p, "arenaHp"),
                Bet = Config.ArenaBets.FirstOrDefault(b => b.Id == I(p, "betId")) ?? throw new ApiError("arena.badBet", "The arena bet is not found", "arena.badBet")
            };
            if (group < 0 || group >= Config.WeaponGroups.Length || arena.Hp <= 0)
            {
                throw new ApiError("arena.badParameters", "The arena parameters are not valid", "arena.badParameters");
            }

            CheckMoney(a, arena.Bet.Currency, arena.Bet.Value);
            _arenas[arena.Id] = arena;
            return new { arenaId = arena.Id };
        }

        private object AcceptArena(Account a, JObject p)
        {
            var arena = FindArena(a, p, x => x.Guest == null && x.Owner != a);
            CheckMoney(a, arena.Bet.Currency, arena.Bet.Value);
            arena.Guest = a;
            foreach (var x in new[] { arena.Owner, a })
            {
                Push(x, "startArenaBattle", new { arenaId = arena.Id, weaponGroupId = arena.WeaponGroupId, num = 0 });
            }

            return new { arenaId = arena.Id };
        }

        private object ReadyArena(Account a, JObject p)
        {
            var arena = FindArena(a, p, x => x.Guest != null && x.Battle == null && (x.Owner == a || x.Guest == a));
            var weapon = I(p, "weaponId");
            if (!Config.WeaponGroups[arena.WeaponGroupId].Contains(weapon) || a.Weapons.GetValueOrDefault(weapon.ToString()) == 0)
            {
                throw new ApiError("arena.noWeapon", "A weapon of the arena's group is needed", "arena.noWeapon");
            }

            if (B(p, "ready"))
            {
                arena.Ready[a] = weapon.ToString();
            }
            else
            {
                arena.Ready.Remove(a);
            }

            if (arena.Ready.Count == 2)
            {
                var players = new[] { arena.Owner, arena.Guest };
                arena.Battle = StartBattle(new Battle
                {
                    Players = players, BetId = arena.Bet.Id.ToString(), Currency = arena.Bet.Currency, Value = arena.Bet.Value, Hp = arena.Hp,
                    Arena = arena, Weapons = players.Select(x => arena.Ready[x]).ToArray()
                });
            }

            return new { arenaId = arena.Id };
        }

        private object CloseArena(Account a, JObject p)
        {
            var arena = FindArena(a, p, x => x.Owner == a && x.Battle == null);
            _arenas.Remove(arena.Id);
            if (arena.Guest != null)
            {
                Push(arena.Guest, "arenaClosed", new { arenaId = arena.Id });
            }

            return new { arenaId = arena.Id };
        }

        private object ExitArena(Account a, JObject p)
        {
            var arena = FindArena(a, p, x => x.Guest == a && x.Battle == null);
            arena.Guest = null;
            arena.Ready.Clear();
            return new { arenaId = arena.Id };
        }

        #endregion

        #region Battles

        // Takes both stakes and starts a battle server process for the battle.
        private Battle StartBattle(Battle b)
        {
            foreach (var x in b.Players)
            {
                CheckMoney(x, b.Currency, b.Value);
            }

            b.Id = Guid.NewGuid().ToString("N");
            b.Ids = b.Players.Select(x => x.Identity).ToArray();
            b.Weapons ??= b.Players.Select(x => x.ActiveWeapon).ToArray();
            b.Map = "map" + _random.Next(1, 39);
            b.Hp = b.Hp > 0 ? b.Hp : Config.BattleHp;
            _battles[b.Id] = b;
            foreach (var x in b.Players)
            {
                Pay(x, b.Currency, b.Value);
                x.Battle = b;
                x.Queue = null;
                TellFriends(x, "contactInBattle", new { id = x.Id });
            }

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var command = SplitCommand(_battleServer);
            var start = new ProcessStartInfo(command[0]) { UseShellExecute = false };
            foreach (var arg in command.Skip(1).Concat(new[]
                     {
                         "--battleId=" + b.Id, "--host=127.0.0.1", "--port=" + port, "--matcherUri=" + MatcherUri, "--map=" + b.Map, "--logFolder=" + Path.GetTempPath(),
                         "--betId=" + b.BetId, "--betValue=" + b.Value, "--hp=" + b.Hp, "--code=" + b.Code,
                         "--participant1=" + Participant(b, 0), "--participant2=" + Participant(b, 1)
                     }))
            {
                start.ArgumentList.Add(arg);
            }

            try
            {
                b.Process = Process.Start(start);
                b.Process.EnableRaisingEvents = true;
                b.Process.Exited += (s, e) =>
                {
                    lock (this)
                    {
                        Cancel(b);
                    }
                };
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Battle server did not start: " + e.Message);
                Cancel(b);
            }

            return b;
        }

        private static string Participant(Battle b, int i)
        {
            var x = b.Players[i];
            return JsonConvert.SerializeObject(new
            {
                id = b.Ids[i],
                data = new { nickname = x.Nickname, gameId = Config.GameId, activeItems = x.ActiveItems, activeWeapons = new[] { new { weaponId = b.Weapons[i], battleCount = x.Weapons.GetValueOrDefault(b.Weapons[i]) } } }
            });
        }

        private static List<string> SplitCommand(string command)
        {
            var parts = new List<string>();
            var quoted = false;
            var part = "";
            foreach (var c in command + " ")
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ' ' && !quoted)
                {
                    if (part != "")
                    {
                        parts.Add(part);
                    }

                    part = "";
                }
                else
                {
                    part += c;
                }
            }

            return parts;
        }

        // A battle that ends without a result gives the stakes back.
        private void Cancel(Battle b)
        {
            if (b.Finished)
            {
                return;
            }

            b.Finished = true;
            End(b);
            foreach (var x in b.Players)
            {
                Purse(x, b.Currency) += b.Value;
            }

            if (b.Duel != null)
            {
                foreach (var x in b.Players)
                {
                    Push(x, "duelResult", DuelResult(b.Duel, x, true));
                }
            }

            if (b.Arena?.Guest != null)
            {
                Push(b.Arena.Guest, "arenaClosed", new { arenaId = b.Arena.Id });
                Push(b.Arena.Owner, "arenaClosed", new { arenaId = b.Arena.Id });
            }

            if (b.Process != null && !b.Process.HasExited)
            {
                b.Process.Kill(true);
            }
        }

        private void End(Battle b)
        {
            foreach (var x in b.Players.Where(x => x.Battle == b))
            {
                x.Battle = null;
            }

            if (b.Duel != null)
            {
                _duels.Remove(b.Duel.Id);
            }

            if (b.Arena != null)
            {
                _arenas.Remove(b.Arena.Id);
            }
        }

        private Battle FindBattle(JObject p) =>
            _battles.GetValueOrDefault(S(p, "battleId")) ?? throw new ApiError("battle.notFound", "Battle " + S(p, "battleId") + " is not found");

        private object ServerStarted(JObject p)
        {
            var b = FindBattle(p);
            var conn = p["connData"];
            b.Host = S(conn, "host");
            b.Port = I(conn, "port");
            b.Map = S(conn, "map") is var map && map != "" ? map : b.Map;
            b.Started = !b.Finished;
            if (b.Started && (b.Duel != null || b.Arena != null))
            {
                foreach (var x in b.Players)
                {
                    Push(x, b.Duel != null ? "duelStarted" : "arenaStarted", new { battleId = b.Id, connData = Conn(b) });
                }
            }

            return new { };
        }

        // Records the result and pays the pot (both stakes) to the winner, or gives each stake back on a draw.
        private object BattleFinished(JObject p)
        {
            var b = FindBattle(p);
            var result = p["result"];
            var winner = Array.IndexOf(b.Ids, S(result, "winnerId"));
            var loser = Array.IndexOf(b.Ids, S(result, "loserId"));
            b.Draw = B(result, "draw");
            if (b.Finished || !b.Draw && (winner < 0 || loser < 0 || winner == loser))
            {
                throw new ApiError("battle.badResult", "The result does not fit battle " + b.Id);
            }

            b.Finished = true;
            b.Winner = b.Players[winner < 0 ? 0 : winner];
            b.Loser = b.Players.First(x => x != b.Winner);
            End(b);
            for (var i = 0; i < 2; i++)
            {
                var x = b.Players[i];
                Purse(x, b.Currency) += b.Draw ? b.Value : x == b.Winner ? 2 * b.Value : 0;
                UseWeapon(x, b.Weapons[i], 1);
                TellFriends(x, "contactReturned", new { id = x.Id, status = b.Draw ? "tied" : x == b.Winner ? "winner" : "loser" });
                if (b.Duel != null)
                {
                    Push(x, "duelResult", DuelResult(b.Duel, x, false));
                }
            }

            if (!b.Draw)
            {
                b.Winner.Wins.Add(DateTime.Now);
            }

            return new { };
        }

        private object GetBattleResult(Account a, JObject p)
        {
            var b = _battles.GetValueOrDefault(S(p, "battleId"));
            if (b?.Winner == null || !b.Players.Contains(a))
            {
                return new { status = "notFound" };
            }

            return new
            {
                status = "ok",
                battleResult = new
                {
                    award = (float)(2 * b.Value), awardType = b.Currency, winnersStatus = a == b.Winner && !b.Draw, winnerName = b.Winner.Nickname,
                    loserName = b.Loser.Nickname, winnerId = b.Winner.Id, loserId = b.Loser.Id, draw = b.Draw, winnerBetMoneyType = b.Currency,
                    winnerBetAmount = (float)b.Value, loserBetMoneyType = b.Currency, loserBetAmount = (float)b.Value
                }
            };
        }

        #endregion
    }
}

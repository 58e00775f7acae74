// Stand-in for the game server's state and methods (the real server can't be had): accounts, sessions, shop,
// friends, ratings, purchases and the event queues, all in memory. Matching and battles are in State.Play.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace ZombiBattle.WebApi
{
    internal class ApiError : Exception
    {
        public readonly string Name, Code;

        public ApiError(string name, string message, string code = "") : base(message)
        {
            Name = name;
            Code = code;
        }
    }

    internal class Account
    {
        public string Id, Login, Pass, Nickname, Uid, Social, Identity, Queue, Code, ActiveWeapon = "1";
        public int Silver, Gold, Caps;
        public bool NeedsNickname, Online;
        public DateTime LastSeen;
        public string[] ActiveItems = { Config.FreeModel };
        public readonly Dictionary<string, DateTime> Items = new() { [Config.FreeModel] = DateTime.MaxValue };
        public readonly Dictionary<string, int> Weapons = new() { ["0"] = -1, ["1"] = -1 };
        public readonly Dictionary<string, string> Friends = new();
        public readonly List<DateTime> Wins = new();
        public readonly List<JObject> Events = new();
        public TaskCompletionSource Signal = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public Battle Battle;
    }

    internal class Order
    {
        public string Id, State;
        public Product Product;
        public int Quant;
        public Account Owner;
    }

    internal partial class State
    {
        private static readonly TimeSpan PollTime = TimeSpan.FromSeconds(20);
        private readonly Dictionary<string, Func<JObject, object>> _routes = new();
        private readonly List<Account> _accounts = new();
        private readonly Dictionary<string, Account> _sessions = new();
        private readonly List<Order> _orders = new();
        private readonly Random _random = new();
        private readonly Timer _timer;
        private int _seq, _ids;

        public State(string battleServer)
        {
            _battleServer = battleServer;
            Open("/api/v1/sessions", "createAccount", CreateAccount);
            Open("/api/v1/sessions", "registerLogin", RegisterLogin);
            Open("/api/v1/sessions", "checkVersion", p => S(p, "version") != "" ? new { } : throw new ApiError("sessions.noVersion", "Version is not set"));
            Open("/api/v1/users", "oauthLogin", OauthLogin);
            On("/api/v1/users", "getAccount", (a, p) => AccountJson(a));
            On("/api/v1/users", "updateAccount", (a, p) => SetNickname(a, S(p, "nickname")));
            On("/api/v1/items", "getShopItems", (a, p) => new JObject { ["items"] = JArray.FromObject(Config.ShopItems.Select(i => new { oneDaySilverPrice = i.Value[0], sevenDaysSilverPrice = i.Value[1], sevenDaysGoldPrice = i.Value[2], foreverGoldPrice = i.Value[3], itemId = i.Key })) });
            On("/api/v1/items", "buyItem", BuyItem);
            On("/api/v1/items", "changeItem", ChangeItem);
            On("/api/v1/items", "changeWeapon", ChangeWeapon);
            On("/api/v1/exchanges", "getExchangeRate", (a, p) => new { rate = (float)Config.ExchangeRate });
            On("/api/v1/exchanges", "exchange", Exchange);
            On("/api/v1/ad_check", "check", (a, p) => throw new ApiError("ads.noOffer", "No ad offer is available on " + S(p, "platform"), "ads.noOffer"));
            On("/api/v1/singleplay", "notify", Notify);
            On("/api/v1/bets", "getBetConfiguration", (a, p) => new { bets = Config.Bets.Select(b => new { betId = b.Id, betName = b.Name, betDescription = b.Name, betCustom = b.Custom, betValue = b.Value, betMoneyType = b.Currency }) });
            On("/api/v1/games", "getGamesList", (a, p) => new { games = new[] { new { gameId = Config.GameId, gameName = "Zombie Battle" } } });
            On("/api/v1/ratings", "getRating", GetRating);
            On("/api/v1/friends", "createFriendship", CreateFriendship);
            On("/api/v1/friends", "getFriendshipList", GetFriendshipList);
            On("/api/v1/friends", "approveFriendship", (a, p) => Befriend(a, p, "waiting", "friendApproved"));
            On("/api/v1/friends", "rejectFriendship", (a, p) => Befriend(a, p, "waiting", "friendRejected"));
            On("/api/v1/friends", "removeFriendship", (a, p) => Befriend(a, p, null, "friendRemoved"));
            On("/api/v1/friends", "cancelFriendship", (a, p) => Befriend(a, p, "pending", "friendRemoved"));
            On("/api/v1/friends", "searchFriendship", SearchFriendship);
            On("/api/v1/purchase", "getCatalogue", (a, p) => new { prods = Config.Products.Select(x => new { id = x.Id, extId = x.ExtId, name = x.Name, price = x.Price, amount = x.Amount, currencycode = "USD" }) });
            On("/api/v1/purchase", "initPurchase", InitPurchase);
            On("/api/v1/purchase", "validate", Validate);
            On("/api/v1/purchase", "enrollPurchase", (a, p) => Reject(Order(a, p), S(p, "platf")));
            On("/api/v1/purchase", "cancel", (a, p) => OrderJson(Close(Order(a, p), "canceled")));
            On("/api/v1/purchase", "getOrders", (a, p) => new { ords = _orders.Where(o => o.Owner == a).Select(OrderJson) });
            RoutePlay();
            _timer = new Timer(_ => Tick(), null, 1000, 1000);
        }

        public async Task<JObject> Call(string path, string method, JObject p)
        {
            try
            {
                if (path == "/events/v1" && method == "getEvents")
                {
                    return Reply(method, await GetEvents(S(p, "identity")));
                }

                if (!_routes.TryGetValue(path + " " + method, out var route))
                {
                    throw new ApiError("api.unknownMethod", "Unknown method " + path + " " + method);
                }

                lock (this)
                {
                    return Reply(method, route(p));
                }
            }
            catch (ApiError e)
            {
                return Reply(method, null, e);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(path + " " + method + ": " + e);
                return Reply(method, null, new ApiError("api.badRequest", e.Message));
            }
        }

        private static JObject Reply(string method, object result, ApiError e = null) => new()
        {
            ["ok"] = e == null,
            ["method"] = method,
            ["result"] = result == null ? new JObject() : JToken.FromObject(result),
            ["error"] = new JObject { ["name"] = e?.Name ?? "", ["message"] = e?.Message ?? "", ["code"] = e?.Code ?? "" }
        };

        private void Open(string path, string method, Func<JObject, object> handler) => _routes[path + " " + method] = handler;

        private void On(string path, string method, Func<Account, JObject, object> handler) =>
            _routes[path + " " + method] = p => handler(Who(S(p, "identity")), p);

        private static string S(JToken p, string key) => p?.Value<string>(key) ?? "";

        private static int I(JToken p, string key) => p?.Value<int?>(key) ?? 0;

        private static bool B(JToken p, string key) => p?.Value<bool?>(key) ?? false;

        private static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        #region Sessions and accounts

        private Account Who(string identity)
        {
            if (!_sessions.TryGetValue(identity, out var a))
            {
                throw new ApiError("api.authenticationFailure", "The session is not valid");
            }

            a.LastSeen = DateTime.Now;
            if (!a.Online)
            {
                a.Online = true;
                TellFriends(a, "contactOnline", new { id = a.Id });
            }

            return a;
        }

        private string Login(Account a)
        {
            if (a.Identity != null)
            {
                _sessions.Remove(a.Identity);
                a.Signal.TrySetResult();
            }

            a.Identity = Guid.NewGuid().ToString("N");
            _sessions[a.Identity] = a;
            Who(a.Identity);
            return a.Identity;
        }

        private Account Create(string login, string pass, string nickname, string uid)
        {
            var a = new Account
            {
                Id = (_accounts.Count + 1).ToString(), Login = login, Pass = pass, Uid = uid == "" ? Guid.NewGuid().ToString("N") : uid,
                Silver = Config.StartSilver, Gold = Config.StartGold, NeedsNickname = nickname == ""
            };
            var stem = login.Split('@')[0] == "" ? "player" : login.Split('@')[0];
            a.Nickname = nickname;
            for (var n = 1; a.Nickname == "" || _accounts.Any(x => x.Nickname == a.Nickname); n++)
            {
                a.Nickname = stem + (n > 1 ? n.ToString() : "");
            }

            _accounts.Add(a);
            return a;
        }

        private void CheckNew(string login, string pass, string nickname)
        {
            if (nickname != "" && nickname.Length < 3)
            {
                throw new ApiError("users.invalid", "Имя пользователя недостаточной длины (не может быть меньше 3 символов)");
            }

            if (!login.Contains('@'))
            {
                throw new ApiError("users.invalid", "email имеет неверное значение");
            }

            if (pass.Length < 6)
            {
                throw new ApiError("users.invalid", "password недостаточной длины (не может быть меньше 6 символов)");
            }

            if (_accounts.Any(x => x.Nickname == nickname))
            {
                throw new ApiError("users.invalid", "nickname уже существует");
            }

            if (_accounts.Any(x => string.Equals(x.Login, login, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ApiError("users.invalid", "email уже существует");
            }
        }

        private object CreateAccount(JObject p)
        {
            CheckNew(S(p, "login"), S(p, "pass"), S(p, "nickname"));
            if (S(p, "pass") != S(p, "confirmPass"))
            {
                throw new ApiError("users.invalid", "password_confirmation не совпадает с подтверждением");
            }

            var a = Create(S(p, "login"), S(p, "pass"), S(p, "nickname"), S(p, "UID"));
            return new { identity = Login(a), refTimeLife = "3600", currentTime = Now(), needConfirmByMail = "false" };
        }

        // Logs in by e-mail and password; an e-mail not known yet registers a new account.
        private object RegisterLogin(JObject p)
        {
            var login = S(p, "login");
            var a = _accounts.Find(x => x.Login != "" && string.Equals(x.Login, login, StringComparison.OrdinalIgnoreCase));
            if (a == null)
            {
                CheckNew(login, S(p, "pass"), S(p, "nickname"));
                a = Create(login, S(p, "pass"), S(p, "nickname"), S(p, "uid"));
            }
            else if (a.Pass != S(p, "pass"))
            {
                throw new ApiError("users.invalidCredentials", "Неверный email или пароль");
            }

            return new { identity = Login(a), required_nickname = a.NeedsNickname, currentTime = Now(), uid = a.Uid };
        }

        private object OauthLogin(JObject p)
        {
            var platform = S(p, "social_platform");
            if (S(p, "token") == "" || S(p, "id") == "" || !new[] { "fb", "vk", "email" }.Contains(platform))
            {
                throw new ApiError("users.invalidToken", "Social sign-in data is not valid");
            }

            var social = platform + ":" + S(p, "id");
            var a = _accounts.Find(x => x.Social == social) ?? Create("", "", "", S(p, "uid"));
            a.Social = social;
            return new { identity = Login(a), required_nickname = a.NeedsNickname, currentTime = Now(), uid = a.Uid };
        }

        private object SetNickname(Account a, string nickname)
        {
            if (nickname.Length < 3)
            {
                throw new ApiError("users.invalid", "Имя пользователя недостаточной длины (не может быть меньше 3 символов)");
            }

            if (_accounts.Any(x => x != a && x.Nickname == nickname))
            {
                throw new ApiError("users.invalid", "nickname уже существует");
            }

            a.Nickname = nickname;
            a.NeedsNickname = false;
            return new { };
        }

        private static JArray Bags(Account a, IEnumerable<string> ids) =>
            JArray.FromObject(ids.Select(id => new { weaponId = id, battleCount = a.Weapons[id] }));

        private JObject AccountJson(Account a)
        {
            foreach (var item in a.Items.Where(i => i.Value <= DateTime.Now).ToList())
            {
                a.Items.Remove(item.Key);
            }

            a.ActiveItems = a.ActiveItems.Where(i => a.Items.ContainsKey(i) || a.Weapons.ContainsKey(i)).ToArray();
            return new JObject
            {
                ["identity"] = a.Identity, ["id"] = a.Id, ["nickname"] = a.Nickname, ["coins"] = a.Silver, ["caps"] = a.Caps, ["real"] = a.Gold,
                ["items"] = JArray.FromObject(a.Items.Keys), ["activeItems"] = JArray.FromObject(a.ActiveItems),
                ["weapons"] = Bags(a, a.Weapons.Keys), ["activeWeapons"] = Bags(a, new[] { a.ActiveWeapon })
            };
        }

        private static ref int Purse(Account a, string currency)
        {
            switch (currency)
            {
                case "gold":
                    return ref a.Gold;
                case "caps":
                    return ref a.Caps;
                default:
                    return ref a.Silver;
            }
        }

        private static void CheckMoney(Account a, string currency, int amount)
        {
            if (amount < 0 || Purse(a, currency) < amount)
            {
                throw new ApiError("account.notEnoughMoney", "Not enough " + currency);
            }
        }

        private static void Pay(Account a, string currency, int amount)
        {
            CheckMoney(a, currency, amount);
            Purse(a, currency) -= amount;
        }

        // A battle with a limited weapon uses up its rounds; a used-up weapon goes and the stone is taken again.
        private static void UseWeapon(Account a, string id, int battles)
        {
            if (a.Weapons.TryGetValue(id, out var count) && count > 0)
            {
                a.Weapons[id] = count - battles;
                if (count - battles <= 0)
                {
                    a.Weapons.Remove(id);
                    a.ActiveWeapon = a.ActiveWeapon == id ? "1" : a.ActiveWeapon;
                }
            }
        }

        #endregion

        #region Shop

        private object BuyItem(Account a, JObject p)
        {
            var id = S(p, "itemId");
            var type = S(p, "purchaseType");
            if (type == "onceGold" || type == "onceSilver")
            {
                if (!Config.Weapons.TryGetValue(id, out var weapon) || weapon.Currency != (type == "onceGold" ? "gold" : "silver"))
                {
                    throw new ApiError("items.notForSale", "Weapon " + id + " is not sold by " + type);
                }

                Pay(a, weapon.Currency, weapon.Price);
                a.Weapons[id] = a.Weapons.GetValueOrDefault(id) + Config.WeaponRounds;
                return new { itemId = id };
            }

            var i = Array.IndexOf(Config.PurchaseTypes, type);
            if (i < 0 || !Config.ShopItems.TryGetValue(id, out var prices))
            {
                throw new ApiError("items.notForSale", "Item " + id + " is not sold by " + type);
            }

            Pay(a, i < 2 ? "silver" : "gold", prices[i]);
            var from = a.Items.TryGetValue(id, out var till) && till > DateTime.Now ? till : DateTime.Now;
            a.Items[id] = i == 3 || from == DateTime.MaxValue ? DateTime.MaxValue : from.AddDays(i == 0 ? 1 : 7);
            return new { itemId = id };
        }

        // Weapon ids among the items choose the weapon; the other items, if any, are what the zombie wears.
        private object ChangeItem(Account a, JObject p)
        {
            var items = p["items"]?.ToObject<string[]>() ?? Array.Empty<string>();
            if (items.Any(i => !a.Items.ContainsKey(i) && !a.Weapons.ContainsKey(i)))
            {
                throw new ApiError("items.notOwned", "Only owned items can be equipped");
            }

            a.ActiveWeapon = items.LastOrDefault(a.Weapons.ContainsKey) ?? a.ActiveWeapon;
            a.ActiveItems = items.Any(a.Items.ContainsKey) ? items.Where(a.Items.ContainsKey).ToArray() : a.ActiveItems;
            return new { items };
        }

        private object ChangeWeapon(Account a, JObject p)
        {
            var weapon = S(p, "weapon");
            if (a.Weapons.GetValueOrDefault(weapon) == 0)
            {
                throw new ApiError("items.notOwned", "Weapon " + weapon + " is not owned");
            }

            a.ActiveWeapon = weapon;
            return new { weapon };
        }

        private object Exchange(Account a, JObject p)
        {
            var gold = I(p, "silver") / Config.ExchangeRate;
            if (gold <= 0)
            {
                throw new ApiError("exchange.tooLittle", "At least " + Config.ExchangeRate + " silver buy one gold");
            }

            Pay(a, "silver", gold * Config.ExchangeRate);
            a.Gold += gold;
            return new { gold = a.Gold, silver = a.Silver };
        }

        private object Notify(Account a, JObject p)
        {
            a.Silver += Math.Max(0, I(p, "award"));
            foreach (var bag in p["weapons"] as JArray ?? new JArray())
            {
                UseWeapon(a, S(bag, "weaponId"), I(bag, "battleCount"));
            }

            return new { };
        }

        #endregion

        #region Friends and ratings

        private Account Find(string id) =>
            _accounts.Find(x => x.Id == id) ?? throw new ApiError("friends.notFound", "Игрок с таким email или nickname не найден");

        private void TellFriends(Account a, string type, object fields)
        {
            foreach (var friend in a.Friends.Where(f => f.Value == "approved"))
            {
                Push(Find(friend.Key), type, fields);
            }
        }

        private object CreateFriendship(Account a, JObject p)
        {
            var friend = Find(S(p, "friendId"));
            if (friend == a || a.Friends.ContainsKey(friend.Id))
            {
                throw new ApiError("friends.exists", "The friendship already exists");
            }

            a.Friends[friend.Id] = "pending";
            friend.Friends[a.Id] = "waiting";
            Push(friend, "friendInvite", new { fromId = a.Id, fromNick = a.Nickname });
            return new { friendId = friend.Id, friendName = friend.Nickname, message = "" };
        }

        private object GetFriendshipList(Account a, JObject p)
        {
            var state = S(p, "state");
            return new
            {
                friends = a.Friends.Where(f => state == "" || state == "all" || f.Value == state).Select(f => Find(f.Key))
                    .Select(f => new { id = f.Id, nickname = f.Nickname, state = a.Friends[f.Id], online = f.Online, battle = f.Battle != null })
            };
        }

        // Approves (need "waiting", type friendApproved) or ends a friendship, telling the other side.
        private object Befriend(Account a, JObject p, string need, string type)
        {
            var friend = Find(S(p, "friendId"));
            if (!a.Friends.TryGetValue(friend.Id, out var state) || need != null && state != need)
            {
                throw new ApiError("friends.wrongState", "There is no such friendship request");
            }

            if (type == "friendApproved")
            {
                a.Friends[friend.Id] = friend.Friends[a.Id] = "approved";
            }
            else
            {
                a.Friends.Remove(friend.Id);
                friend.Friends.Remove(a.Id);
            }

            Push(friend, type, new { fromId = a.Id });
            return new { friendId = friend.Id, message = "" };
        }

        private object SearchFriendship(Account a, JObject p)
        {
            var name = S(p, "friend");
            var found = _accounts.Find(x => x != a && (string.Equals(x.Nickname, name, StringComparison.OrdinalIgnoreCase)
                                                      || x.Login != "" && string.Equals(x.Login, name, StringComparison.OrdinalIgnoreCase)))
                        ?? throw new ApiError("friends.notFound", "Игрок с таким email или nickname не найден");
            return new { friendId = found.Id, friendName = found.Nickname };
        }

        private object GetRating(Account a, JObject p)
        {
            var period = S(p, "period") is var s && s != "" ? s : "none";
            var since = period switch
            {
                "day" => DateTime.Today,
                "week" => DateTime.Today.AddDays(-6),
                "month" => DateTime.Today.AddMonths(-1),
                _ => DateTime.MinValue
            };
            var rows = _accounts.Select(x => (x, wins: x.Wins.Count(w => w >= since))).OrderByDescending(r => r.wins).ThenBy(r => r.x.Nickname).ToList();
            var place = rows.FindIndex(r => r.x == a);
            return new
            {
                publicRating = rows.Take(20).Select(r => new { userId = r.x.Id, userName = r.x.Nickname, friendStatus = r.x == a ? "hidden" : a.Friends.GetValueOrDefault(r.x.Id, "notfriend"), winCount = r.wins }),
                privateRating = new { winCount = rows[place].wins, place = place + 1 },
                period
            };
        }

        #endregion

        #region Purchases

        private object InitPurchase(Account a, JObject p)
        {
            var product = Config.Products.FirstOrDefault(x => x.ExtId == S(p, "prod") || x.Id == S(p, "prod"))
                          ?? throw new ApiError("order.unknownProduct", "Product " + S(p, "prod") + " is not in the catalogue");
            var order = new Order { Id = (++_ids).ToString(), Product = product, Quant = Math.Max(1, I(p, "quant")), State = "created", Owner = a };
            _orders.Add(order);
            return OrderJson(order);
        }

        private Order Order(Account a, JObject p)
        {
            var order = _orders.Find(o => o.Owner == a && o.Id == S(p, "id")) ?? throw new ApiError("order.missing", "The order is not found");
            return order.State == "created" ? order : throw new ApiError("order.immutable", "The order is " + order.State);
        }

        private static Order Close(Order order, string state)
        {
            order.State = state;
            return order;
        }

        private object Validate(Account a, JObject p)
        {
            var order = Order(a, p);
            return S(p["attrs"], "receipt") == "" ? throw new ApiError(S(p, "platf") + ".invalid", "The order has no store receipt") : Reject(order, S(p, "platf"));
        }

        // Gold is credited only for a store receipt the server accepts; the store (billing stand-in) never pays, so none is.
        private static object Reject(Order order, string platform)
        {
            Close(order, "failed");
            throw new ApiError("order." + platform + ".transactionInvalid", "The store holds no payment for order " + order.Id);
        }

        private static object OrderJson(Order o) => new { id = o.Id, prod = o.Product.ExtId, name = o.Product.Name, quant = o.Quant, state = o.State };

        #endregion

        #region Events

        private void Push(Account to, string type, object fields)
        {
            var e = JObject.FromObject(fields);
            e["type"] = type;
            to.Events.Add(e);
            to.Signal.TrySetResult();
        }

        // Long poll: holds until an event is queued or PollTime passes; each event goes out once.
        private async Task<object> GetEvents(string identity)
        {
            Task signal;
            lock (this)
            {
                var a = Who(identity);
                if (a.Events.Count > 0)
                {
                    return TakeEvents(a);
                }

                signal = a.Signal.Task;
            }

            await Task.WhenAny(signal, Task.Delay(PollTime));
            lock (this)
            {
                return TakeEvents(Who(identity));
            }
        }

        private object TakeEvents(Account a)
        {
            var events = a.Events.ToArray();
            a.Events.Clear();
            a.Signal = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            _seq += events.Length;
            return new { num = _seq, events };
        }

        private void Tick()
        {
            lock (this)
            {
                TickDuels();
                foreach (var a in _accounts.Where(x => x.Online && (DateTime.Now - x.LastSeen) > PollTime * 3))
                {
                    a.Online = false;
                    TellFriends(a, "contactOffline", new { id = a.Id });
                }
            }
        }

        public void Stop()
        {
            _timer.Dispose();
            lock (this)
            {
                foreach (var b in _battles.Values.Where(b => b.Process != null && !b.Process.HasExited))
                {
                    b.Process.Kill(true);
                }
            }
        }

        #endregion
    }
}

// Stand-in for the game server's configuration: bets, shop items, weapons, IAP catalogue, rates.
using System.Collections.Generic;
using System.Linq;

namespace ZombiBattle.WebApi
{
    internal record Bet(string Id, string Name, string Currency, int Value, bool Custom = false);

    internal record ArenaBet(int Id, int Value, string Currency);

    internal record Product(string Id, string ExtId, string Name, string Price, string Amount);

    internal static class Config
    {
        public const string GameId = "666";
        public const int StartSilver = 1000, StartGold = 20, ExchangeRate = 100, DuelPeriod = 5,
            WeaponRounds = 5, BattleHp = 100;

        public static readonly Bet[] Bets =
        {
            new("1", "Friend battle", "silver", 50), new("2", "Silver bid", "silver", 0, true),
            new("3", "Silver battle", "silver", 100), new("4", "Big silver battle", "silver", 300),
            new("5", "Gold bid", "gold", 0, true), new("6", "Gold battle", "gold", 5)
        };

        public static readonly Bet[] DuelBets =
        {
            new("1", "Small duel", "gold", 2), new("2", "Duel", "gold", 5),
            new("3", "Big duel", "gold", 10), new("4", "Huge duel", "gold", 20)
        };

        public static readonly ArenaBet[] ArenaBets = new[] { "silver", "gold", "caps" }
            .SelectMany((c, i) => new[] { 1, 2, 5, 10 }.Select((v, j) => new ArenaBet(i * 4 + j + 1, v * (c == "silver" ? 50 : c == "gold" ? 2 : 1), c)))
            .ToArray();

        // Weapons for sale (GameConfig.GetWeapon): id -> currency and price; 0 and 1 are free and unlimited.
        public static readonly Dictionary<string, (string Currency, int Price)> Weapons = new()
        {
            ["2"] = ("gold", 10), ["3"] = ("silver", 500), ["4"] = ("gold", 20), ["5"] = ("silver", 750),
            ["6"] = ("gold", 30), ["7"] = ("silver", 1200), ["8"] = ("gold", 50)
        };

        public static readonly int[][] WeaponGroups = { new[] { 1 }, new[] { 2, 3, 4 }, new[] { 5, 6, 7, 8 } };

        // PurchaseTypeEnum members for timed items, in the order of a shop item's prices.
        public static readonly string[] PurchaseTypes = { "oneDaySilver", "sevenDaySilver", "sevenDayGold", "foreverGold" };

        // ShopItemInfo.CustomizationItemId names -> prices {oneDaySilver, sevenDaysSilver, sevenDaysGold, foreverGold}.
        public static readonly Dictionary<string, int[]> ShopItems =
            new[] { "Hat1", "HatPropeller", "HatRednesk", "HatSanta", "HatUshanka", "Glasses1", "GlassesAviator", "GlassesRayBan", "GlassesRound", "GlassesStars" }
                .Select(i => (i, new[] { 100, 500, 5, 20 }))
                .Concat(Enumerable.Range(1, 10).Select(n => ("ZombieModel" + n, new[] { 300, 1500, 15, 60 })))
                .Concat(Enumerable.Range(1, 4).Select(n => ("ZombieModel" + n + "Skin2", new[] { 200, 1000, 10, 40 })))
                .ToDictionary(x => x.Item1, x => x.Item2);

        public const string FreeModel = "ZombieModel1";

        public static readonly Product[] Products =
        {
            new("1", "gold_100", "100 gold", "0.99", "100"), new("2", "gold_550", "550 gold", "4.99", "550"),
            new("3", "gold_1200", "1200 gold", "9.99", "1200")
        };
    }
}

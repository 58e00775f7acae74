/*
 * Tests spending and earning through the client's windows against a TestHost: customization
 * purchases, weapons, the gold shop, ad offers, currency exchange and in-app purchase validation.
 * MainMenu logs in with a shared prefs file that is deleted first, then waits until the selected
 * zombie model is built. The other helpers open the customization window, pick a weapon slot, list
 * what a zombie wears, or read the account as the server holds it. Results are checked both in
 * Game.Account on the client and on the server through its API, with TestHost.Frames polling until
 * the asynchronous replies land.
 */
using com.VelteRel;
using com.VelteRel.IAP.Data;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static ZombiBattle.Tests.TestHost;

namespace ZombiBattle.Tests
{
    // Spending and earning from the main menu, as the player acts on the windows, against the game server stand-in.
    public class ShopTests : IDisposable
    {
        private readonly TestHost _host = new TestHost();

        // A player's own call before the client logs in (as if done earlier on another device).
        internal static void Own(TestHost host, string email, params (string Item, string Type)[] items)
        {
            // Registers the e-mail and buys each item with its purchase type directly on the
            // server, so the client finds them already owned when it logs in.
            var identity = (string)host.Post("/api/v1/sessions", "registerLogin", new { login = email, pass = "secret1", nickname = "", uid = "" })["identity"];
            foreach (var item in items)
            {
                host.Post("/api/v1/items", "buyItem", new { identity, itemId = item.Item, purchaseType = item.Type });
            }
        }

        /// <summary>
        /// Reads the logged-in identity's account straight from the server, independent of what the
        /// client holds.
        /// </summary>
        private JToken ServerAccount() => _host.Post("/api/v1/users", "getAccount", new { identity = DAOBase.IDENTITY });

        private static WindowCustomizationNew Customization(MainScreen screen)
        {
            screen.OpenCustomization();
            var window = Shown<WindowCustomizationNew>();
            // The grid counts as filled once it holds GameConfig.ItemCount - 1 children.
            Assert.True(TestHost.Frames(() => window.itemGrid.childCount == GameConfig.ItemCount - 1));
            return window;
        }

        private static ItemSlotWidget WeaponSlot(WindowCustomizationNew window, int id)
        {
            window.OpenWeaponSlot();
            // Single throws if no slot, or more than one slot, has that weapon ID.
            return window.itemGrid.GetComponentsInChildren<ItemSlotWidget>().Single(w => w.weapon.ID == id);
        }

        public void Dispose() => _host.Dispose();

        // Started through the host's scenes and logged in by e-mail on WindowAuthorization, on the main menu.
        internal static MainScreen MainMenu(string email)
        {
            // A single fixed path is shared by every caller, so it is deleted first and no prefs
            // left by an earlier call carry over.
            var prefs = Path.Combine(Path.GetTempPath(), "zb-shop-tests.json");
            File.Delete(prefs);
            TestHost.LogIn(prefs, email, "secret1");
            // The main screen is ready once SelectedZombieMainScreen exists and has children,
            // meaning its zombie model has been built.
            Assert.True(TestHost.Frames(() => Shown<SelectedZombieMainScreen>() && Shown<SelectedZombieMainScreen>().transform.childCount > 0));
            return Shown<MainScreen>();
        }

        private static string[] Worn(Transform zombie) =>
            zombie.GetComponentsInChildren<Transform>(true).Where(t => t.parent && t.parent.name.StartsWith("Customization_")).Select(t => t.name).ToArray();

        [Fact]
        public void BuyAHatForADayWithSilver()
        {
            var screen = MainMenu("ann@test.com");
            var silver = Game.Account.Data.Coins;
            var window = Customization(screen);
            var hat = window.SkinItems.Select(t => t.GetComponent<ShopItemInfo>()).First(i => i.ItemId == ShopItemInfo.CustomizationItemId.HatSanta);
            Assert.True(hat.IsLocked());

            // The click goes through Unity's SendMessage to whichever component on the item
            // handles OnClick; here that opens the buying dialog.
            hat.SendMessage("OnClick");
            Shown<WindowShopItemBuyingDialog>().Buy1DaySilver();

            // A one-day hat bought with silver costs 100 coins. It is then owned, unlocked,
            // selected and worn on the preview, and it becomes active and worn on the main
            // screen's zombie only after the window is hidden.
            Assert.True(TestHost.Frames(() => Game.Account.Data.UserOwnedItems.Contains("HatSanta") && Game.Account.Data.Coins == silver - 100));
            Assert.False(hat.IsLocked());
            Assert.True(hat.IsSelected());
            Assert.Contains("HatSanta(Clone)", Worn(window.AnchorPoint));
            window.Hide();
            Assert.True(TestHost.Frames(() => Game.Account.Data.ActiveItems.Contains("HatSanta")));
            Assert.Contains("HatSanta(Clone)", Worn(Shown<SelectedZombieMainScreen>().transform));
        }
    
        [Fact]
        public void EquippedItemsAndWeaponAreKeptByTheServer()
        {
            // The glasses (forever, gold) and weapon 3 (once, silver) are bought before login, so
            // clicking them later equips them without a purchase dialog.
            Own(_host, "ann@test.com", ("Glasses1", "foreverGold"), ("3", "onceSilver"));
            var window = Customization(MainMenu("ann@test.com"));
            var glasses = window.SkinItems.Select(t => t.GetComponent<ShopItemInfo>()).First(i => i.ItemId == ShopItemInfo.CustomizationItemId.Glasses1);

            glasses.SendMessage("OnClick");
            WeaponSlot(window, 3).OnClick();
            // The weapon change reaches the server while the window is still open. The active
            // items are checked only after Hide, and then they equal exactly Glasses1 and
            // ZombieModel1.
            Assert.True(TestHost.Frames(() => (string)ServerAccount()["activeWeapons"][0]["weaponId"] == "3"));
            Assert.True(TestHost.Frames(() => GameConfig.GetPlayerSelectWeapon() == 3));
            window.Hide();

            Assert.True(TestHost.Frames(() => ServerAccount()["activeItems"].Values<string>().Contains("Glasses1")));
            Assert.Equal(new[] { "Glasses1", "ZombieModel1" }, ServerAccount()["activeItems"].Values<string>());
            Assert.Equal("3", (string)ServerAccount()["activeWeapons"][0]["weaponId"]);
        }

        [Fact]
        public void BuyAWeapon()
        {
            var window = Customization(MainMenu("ann@test.com"));
            var silver = Game.Account.Data.Coins;

            WeaponSlot(window, 3).OnClick();
            Shown<WindowDialog>().OnYesClicked();

            // Weapon 3 costs 500 silver, and the bought weapon carries a battleCount of 5.
            Assert.True(TestHost.Frames(() => Game.Account.Data.Coins == silver - 500 && Game.Account.Data.Weapons.Any(w => w.weaponId == "3" && w.battleCount == 5)));
            Assert.Equal("3", (string)ServerAccount()["activeWeapons"][0]["weaponId"]);
            Assert.False(WeaponSlot(window, 3).locked.activeSelf);
        }

        [Fact]
        public void NotEnoughGoldLeadsToTheShop()
        {
            var window = Customization(MainMenu("ann@test.com"));

            // The dialog for weapon 8 mentions 30, and yes leads to the shop listing the 100, 550
            // and 1200 gold packs.
            WeaponSlot(window, 8).OnClick();
            Assert.Contains("30", Shown<WindowDialog>().Message.text);
            Shown<WindowDialog>().OnYesClicked();

            var shop = Shown<WindowShop>();
            Assert.NotNull(shop);
            Assert.Equal(new[] { "100 " + LocalizationManager.Text("Coin.gold"), "550 " + LocalizationManager.Text("Coin.gold"), "1200 " + LocalizationManager.Text("Coin.gold") },
                shop.CoinsWidgets.Select(w => w.TitleLabel.text));
        }

        [Fact]
        public void BuyingGoldEndsUnpaidAndCreditsNothing()
        {
            var screen = MainMenu("ann@test.com");
            var gold = Game.Account.Data.Real;
            screen.OpenRShop();

            // CoinsWidgets[1] is the 550 pack, ordered as gold_550. Exactly one order may exist,
            // since SingleOrDefault throws on more. It must end canceled, with real gold unchanged
            // on the server and the pack still available.
            Shown<WindowShop>().CoinsWidgets[1].Buy();

            Assert.True(TestHost.Frames(() => (string)_host.Post("/api/v1/purchase", "getOrders", new { identity = DAOBase.IDENTITY, platf = "google" })["ords"].SingleOrDefault()?["state"] == "canceled"));
            Assert.Equal("gold_550", (string)_host.Post("/api/v1/purchase", "getOrders", new { identity = DAOBase.IDENTITY, platf = "google" })["ords"][0]["prod"]);
            Assert.Equal(gold, (int)ServerAccount()["real"]);
            Assert.True(Shown<WindowShop>().CoinsWidgets[1].Parameter.IsAvailable);
        }

        [Fact]
        public void EarningCapsReportsThatNoOfferIsAvailable()
        {
            var screen = MainMenu("ann@test.com");
            screen.OpenWindowGetCaps();

            // With no offer available, the localized ads.noOffer server error is shown and caps
            // stay at 0.
            Shown<WindowCapsEarningOffers>().FyberVideo();

            Assert.True(TestHost.Frames(() => Shown<WindowMessage>()));
            Assert.Equal(LocalizationManager.Text("ServerError.ads.noOffer"), Shown<WindowMessage>().Message.text);
            Assert.Equal(0, Game.Account.Data.Caps);
        }

        [Fact]
        public void ExchangeSilverForGoldAtTheServersRate()
        {
            var screen = MainMenu("ann@test.com");
            var (silver, gold) = (Game.Account.Data.Coins, Game.Account.Data.Real);
            screen.OpenExchangeGuide();
            var guide = Shown<WindowExchangeGuide>();
            // A rate of 100 means 300 silver exchanges for 300 / 100 = 3 gold.
            Assert.Equal("100", guide.RateLabel.text);

            guide.SilverInput.value = "300";
            guide.Exchange();

            Assert.True(TestHost.Frames(() => Game.Account.Data.Real == gold + 3));
            Assert.Equal(silver - 300, Game.Account.Data.Coins);
            // The menu's gold label updates on a later frame, so it is polled on its own.
            Assert.True(TestHost.Frames(() => screen.gold_count.text == (gold + 3).ToString()));
        }

        [Fact]
        public void TheExchangePageComesBackAfterAPauseOnlyWhileItIsOpen()
        {
            var screen = MainMenu("ann@test.com");
            screen.OpenExchengWeb();
            // Pausing hides the open exchange page and resuming shows it again. After
            // CloseExchengWeb, the same pause and resume pair must not bring it back, so
            // Assert.False expects the short Frames wait to run out.
            screen.gameObject.SendMessage("OnApplicationPause", true);
            Assert.False(screen.webView.isShown);
            screen.gameObject.SendMessage("OnApplicationPause", false);
            Assert.True(TestHost.Frames(() => screen.webView.isShown));

            screen.CloseExchengWeb();
            screen.gameObject.SendMessage("OnApplicationPause", true);
            screen.gameObject.SendMessage("OnApplicationPause", false);

            Assert.False(TestHost.Frames(() => screen.webView.isShown, 1));
        }

        // PurchaseModel.ValidateTransaction on each answer the server gives: the transaction is dropped unless the
        // receipt was only invalid; a changed order is dropped without a callback.
        [Theory]
        [InlineData("missing", "receipt", "order.missing", false)]
        [InlineData("canceled", "receipt", null, false)]
        [InlineData("created", "", "google.invalid", true)]
        [InlineData("created", "receipt", "order.google.transactionInvalid", false)]
        public void ValidationBranchesOnTheServersErrorName(string order, string receipt, string error, bool kept)
        {
            MainMenu("ann@test.com");
            IIapTransaction transaction = null;
            // InitPurchase on the first catalog product delivers the transaction through its
            // callback, and the test waits until it has arrived.
            Game.Purchase.InitPurchase(Game.Purchase.Catalog[0], (ok, e, t) => transaction = t);
            Assert.True(TestHost.Frames(() => transaction != null));
            // In the canceled row the order is canceled on the server, and that is confirmed,
            // before validation starts.
            if (order == "canceled")
            {
                Game.Purchase.CancelPurchase("test", transaction);
                Assert.True(TestHost.Frames(() => (string)_host.Post("/api/v1/purchase", "getOrders", new { identity = DAOBase.IDENTITY, platf = "google" })["ords"][0]["state"] == "canceled"));
            }
            // The missing row validates a new TransactionData with ID 999 for the same product,
            // for which the server has no order. Each row then sets its receipt; the empty one
            // yields google.invalid and is the only row that keeps the transaction.
            var validated = order == "missing" ? new TransactionData("999", transaction.ProductID, "") : transaction;
            validated.Receipt = receipt;
            string answer = null;

            // answer becomes "ok" on success or the error name otherwise, and stays null if the
            // callback never comes, which is what the canceled row expects.
            Game.Purchase.ValidateTransaction(validated, (ok, e, t) => answer = ok ? "ok" : e);

            Assert.True(TestHost.Frames(() => !Game.Purchase.IsValidated));
            Assert.Equal(error, answer);
            Assert.Equal(kept, Game.Purchase.GetTransactionsByProduct(Game.Purchase.Catalog[0]).Contains(validated));
        }
    }
}

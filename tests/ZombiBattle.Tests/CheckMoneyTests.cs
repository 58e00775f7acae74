using com.VelteRel;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace ZombiBattle.Tests
{
    // Game.CheckMoney checks a bet against the balance of the currency the screen chose (the names issue pointed the
    // screens' currency names at CurrencyType's members). A new account has 1000 silver and 20 gold.
    public class CheckMoneyTests : IDisposable
    {
        private readonly TestHost _host = new TestHost();

        public void Dispose() => _host.Dispose();

        [Fact]
        public void SilverBetsAreCheckedAgainstSilver()
        {
            ShopTests.MainMenu("silver@example.com");

            Assert.True(Game.CheckMoney(1000, CurrencyType.silver));
            Assert.False(Game.CheckMoney(1001, CurrencyType.silver));

            var message = Object.FindObjectOfType<WindowMessage>();
            Assert.Equal(LocalizationManager.Text("WindowMessage.Label Message.Message.NoSilver"), message.Message.text);
        }

        [Fact]
        public void GoldBetsAreCheckedAgainstGold()
        {
            ShopTests.MainMenu("gold@example.com");

            Assert.True(Game.CheckMoney(20, CurrencyType.gold));
            Assert.False(Game.CheckMoney(21, CurrencyType.gold));

            var dialog = Object.FindObjectOfType<WindowDialog>();
            Assert.Equal(LocalizationManager.Text("WindowDialog.MessageLabel.Message.NotEnoughGold"), dialog.Message.text);
        }
    }
}

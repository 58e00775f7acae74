/*
 * Holds one player's account state: ids, nickname, the Coins, Caps and Real counters, item and
 * weapon arrays, authorization and the social platform used to log in. Properties have internal
 * setters, while the arrays are public fields.
 */
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Account.Web.SinglePlay;

namespace com.VelteRel.Account.Data
{
    public class AccountData : IData
    {
        public AccountData()
        {
            Id = "1";
            Identity = "1";

            var random = new System.Random();

            Nickname = "Guest";
            // Each new instance starts with Id and Identity "1" and a nickname of Guest plus five
            // random digits 0 to 9, for example Guest40719.
            for (int i = 0; i < 5; i++)
            {
                Nickname += random.Next(0, 10);
            }
        }

        public string Id { get; internal set; }

        public string Identity { get; internal set; }

        public string Nickname { get; internal set; }

        public string Uid { get; internal set; }

        public int Coins { get; internal set; }

        public int Caps { get; internal set; }

        public int Real { get; internal set; }

        public ShopItem[] ShopItems;

        public string[] UserOwnedItems;

        public string[] ActiveItems;

        public WeaponBag[] Weapons;

        public WeaponBag[] ActiveWeapons;

        public string CurrentTime { get; internal set; }

        internal bool IsRequiredNickname;

        public bool IsAuthorized { get; internal set; }

        public SocialPlatformType LoggedInWith { get; internal set; }
    }
}

using com.VelteRel.Account.Web.SinglePlay;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.GetAccount
{
    /// <summary>
    /// Данные аккаунта
    /// </summary>
    internal class GetAccountResult : IDataSource
    {
        /// <summary>
        /// Идентификатор сессии
        /// </summary>
        [JsonName(Name = "identity")]
        public string Identity;

        /// <summary>
        /// Id аккаунта
        /// </summary>
        [JsonName(Name = "id")]
        public string Id;

        /// <summary>
        /// Никнейм
        /// </summary>
        [JsonName(Name = "nickname")]
        public string Nickname;

        /// <summary>
        /// Монеты
        /// </summary>
        [JsonName(Name = "coins")]
        public int Coins;

        /// <summary>
        /// Крышки
        /// </summary>
        [JsonName(Name = "caps")]
        public int Caps;

        /// <summary>
        /// Реальная валюта
        /// </summary>
        [JsonName(Name = "real")]
        public int Real;

        /// <summary>
        /// Предметы пользователя
        /// </summary>
        [JsonName(Name = "items")]
        public string[] UserOwnedItems;

        /// <summary>
        /// Активные предметы
        /// </summary>
        [JsonName(Name = "activeItems")]
        public string[] ActiveItems;

        /// <summary>
        /// Оружие
        /// </summary>
        [JsonName(Name = "weapons")]
        public WeaponBag[] Weapons;

        /// <summary>
        /// Активное оружие
        /// </summary>
        [JsonName(Name = "activeWeapons")]
        public WeaponBag[] ActiveWeapons;

        /// <summary>
        /// Конструктор
        /// </summary>
        public GetAccountResult()
        {
        }
    }
}

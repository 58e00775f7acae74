using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Authorization
{
    /// <summary>
    /// Параметры запроса авторизации
    /// </summary>
    internal class AuthorizationRequestParams : RequestParamsBase
    {
        /// <summary>
        /// Данные конверсии AppsFlyer в формате json
        /// </summary>
        [JsonName(Name = "appsFlyerJsonConversionData")]
        public string AppsFlyerJsonConversionData;

        /// <summary>
        /// Google аккаунт
        /// </summary>
        [JsonName(Name = "googleAccount")]
        public string GoogleAccount;

        /// <summary>
        /// Реферал
        /// </summary>
        [JsonName(Name = "referral")]
        public string Referral;

        /// <summary>
        /// Id клиента
        /// </summary>
        [JsonName(Name = "clientID")]
        public string ClientID = string.Empty;

        /// <summary>
        /// Логин
        /// </summary>
        [JsonName(Name = "login")]
        public string Login = string.Empty;

        /// <summary>
        /// Никнейм
        /// </summary>
        [JsonName(Name = "nickname")]
        public string Nickname = string.Empty;

        /// <summary>
        /// Пароль
        /// </summary>
        [JsonName(Name = "pass")]
        public string Password = string.Empty;

        /// <summary>
        /// Идентификатор пользователя
        /// </summary>
        [JsonName(Name = "uid")]
        public string Uid = string.Empty;

        /// <summary>
        /// Конструктор
        /// </summary>
        public AuthorizationRequestParams()
        {
        }
    }
}

using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Registration
{
    /// <summary>
    /// Параметры запроса регистрации
    /// </summary>
    internal class RegistrationRequestParams : RequestParamsBase
    {
        /// <summary>
        /// Никнейм
        /// </summary>
        [JsonName(Name = "nickname")]
        public string Nickname;

        /// <summary>
        /// Логин
        /// </summary>
        [JsonName(Name = "login")]
        public string Login;

        /// <summary>
        /// Пароль
        /// </summary>
        [JsonName(Name = "pass")]
        public string Password;

        /// <summary>
        /// Подтверждение пароля
        /// </summary>
        [JsonName(Name = "confirmPass")]
        public string ConfirmPassword;

        /// <summary>
        /// Данные конверсии AppsFlyer в формате json
        /// </summary>
        [JsonName(Name = "appsFlyerJsonConversionData")]
        public string AppsFlyerJsonConversionData;

        /// <summary>
        /// Идентификатор пользователя
        /// </summary>
        [JsonName(Name = "UID")]
        public string UID;

        /// <summary>
        /// Google аккаунт
        /// </summary>
        [JsonName(Name = "googleAccount")]
        public string GoogleAccount;

        /// <summary>
        /// Конструктор
        /// </summary>
        public RegistrationRequestParams()
        {
        }
    }
}

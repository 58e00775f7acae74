using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Registration
{
    /// <summary>
    /// Результат регистрации
    /// </summary>
    internal class RegistrationResult : IDataSource
    {
        /// <summary>
        /// Идентификатор сессии
        /// </summary>
        [JsonName(Name = "identity")]
        public string Identity;

        /// <summary>
        /// Время жизни
        /// </summary>
        [JsonName(Name = "refTimeLife")]
        public string RefTimeLife;

        /// <summary>
        /// Текущее время
        /// </summary>
        [JsonName(Name = "currentTime")]
        public string CurrentTime;

        /// <summary>
        /// Требуется ли подтверждение по почте
        /// </summary>
        [JsonName(Name = "needConfirmByMail")]
        public string NeedConfirmByMail = string.Empty;

        /// <summary>
        /// Конструктор
        /// </summary>
        public RegistrationResult()
        {
        }
    }
}

using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Authorization
{
    /// <summary>
    /// Результат авторизации
    /// </summary>
    internal class AuthorizationResults : IDataSource
    {
        /// <summary>
        /// Идентификатор сессии
        /// </summary>
        [JsonName(Name = "identity")]
        public string Identity;

        /// <summary>
        /// Требуется ли указать никнейм
        /// </summary>
        [JsonName(Name = "required_nickname")]
        public bool IsRequiredNickname;

        /// <summary>
        /// Текущее время
        /// </summary>
        [JsonName(Name = "currentTime")]
        public string CurrentTime;

        /// <summary>
        /// Идентификатор пользователя
        /// </summary>
        [JsonName(Name = "uid")]
        public string Uid;

        /// <summary>
        /// Конструктор
        /// </summary>
        public AuthorizationResults()
        {
        }
    }
}

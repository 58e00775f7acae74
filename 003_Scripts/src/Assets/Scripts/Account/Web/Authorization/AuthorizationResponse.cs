using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Authorization
{
    /// <summary>
    /// Ответ на запрос авторизации
    /// </summary>
    internal class AuthorizationResponse : ResponseBase
    {
        /// <summary>
        /// Результат
        /// </summary>
        [JsonName(Name = "result")]
        public AuthorizationResults Result;

        /// <summary>
        /// Конструктор
        /// </summary>
        public AuthorizationResponse()
        {
        }
    }
}

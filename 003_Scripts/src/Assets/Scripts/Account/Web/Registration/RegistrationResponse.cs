using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Registration
{
    /// <summary>
    /// Ответ на запрос регистрации
    /// </summary>
    internal class RegistrationResponse : ResponseBase
    {
        /// <summary>
        /// Результат
        /// </summary>
        [JsonName(Name = "result")]
        public RegistrationResult Result;

        /// <summary>
        /// Конструктор
        /// </summary>
        public RegistrationResponse()
        {
        }
    }
}

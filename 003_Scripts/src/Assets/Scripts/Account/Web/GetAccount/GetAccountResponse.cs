using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.GetAccount
{
    /// <summary>
    /// Ответ на запрос данных аккаунта
    /// </summary>
    internal class GetAccountResponse : ResponseBase
    {
        /// <summary>
        /// Результат
        /// </summary>
        [JsonName(Name = "result")]
        public GetAccountResult Result;

        /// <summary>
        /// Конструктор
        /// </summary>
        public GetAccountResponse()
        {
        }
    }
}

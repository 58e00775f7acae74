namespace com.VelteRel.Account.Web.GetAccount
{
    /// <summary>
    /// Запрос данных аккаунта
    /// </summary>
    internal class GetAccountRequest : AccountRequest
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public GetAccountRequest() : base(typeof(GetAccountResponse))
        {
            Method = "getAccount";
        }
    }
}

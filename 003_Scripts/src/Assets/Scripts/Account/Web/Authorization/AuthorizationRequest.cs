namespace com.VelteRel.Account.Web.Authorization
{
    /// <summary>
    /// Запрос авторизации
    /// </summary>
    internal class AuthorizationRequest : AuthRequest
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public AuthorizationRequest() : base(typeof(AuthorizationResponse))
        {
            Method = "registerLogin";
        }
    }
}

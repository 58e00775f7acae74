namespace com.VelteRel.Account.Web.Registration
{
    /// <summary>
    /// Запрос регистрации аккаунта
    /// </summary>
    internal class RegistrationRequest : AuthRequest
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public RegistrationRequest() : base(typeof(RegistrationResponse))
        {
            Method = "createAccount";
        }
    }
}

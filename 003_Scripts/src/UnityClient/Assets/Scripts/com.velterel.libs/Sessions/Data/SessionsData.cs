using JetBrains.Annotations;

namespace com.VelteRel.Sessions.Data
{
    public class SessionsData : IData
    {
        /// <summary>
        /// Создаёт новый экземпляр SessionsData.
        /// </summary>
        public SessionsData()
        {
        }
    }
}

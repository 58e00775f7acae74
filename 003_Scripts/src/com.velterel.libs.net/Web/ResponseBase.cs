using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Web
{
    /// <summary>
    /// Базовый тип ответа от сервера.
    /// </summary>
    public class ResponseBase
    {
        [JsonName(Name = "ok")]
        public bool Ok { get; internal set; }

        [JsonName(Name = "method")]
        public string Method { get; internal set; }

        [JsonName(Name = "error")]
        public WebError Error { get; internal set; }

        /// <summary>
        /// Запрос, вернувший этот ответ, или <c>null</c>, если ответ ещё не пришёл.
        /// </summary>
        [JsonIgnore] public RequestBase Request { get; set; }
        [JsonName("notifs")] internal WebNotification[] Notifications { get; set; }
    }
}

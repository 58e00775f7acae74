using System.Collections.Generic;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Web
{
    /// <summary>
    /// Представляет оповещение, которое сервер может отправить на клиент без запроса клиента.
    /// </summary>
    public class WebNotification : IWebNotification
    {
        [JsonName("id")]
        public string ID { get; internal set; }

        [JsonName("domain")]
        public string Domain { get; internal set; }

        [JsonName("name")]
        public string Name { get; internal set; }

        [JsonName("payload")]
        public IDictionary<string, object> Data { get; internal set; }
    }
}

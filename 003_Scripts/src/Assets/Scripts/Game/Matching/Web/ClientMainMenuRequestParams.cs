using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web
{
    // клиент отсылает свои данные серверу
    public class ClientMainMenuRequestParams : RequestParamsBase
    {
        // посылаем identity внутрь json - чтобы сервер знал кто ходит
        [JsonName(Name="identity")]
        public string Identity;
    }
}

using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web
{
    internal class AccountRequestParams : RequestParamsBase
    {
        // посылаем identity внутрь json - чтобы сервер знал кто ходит
        [JsonName(Name = "identity")]
        public string Identity;
    }
}

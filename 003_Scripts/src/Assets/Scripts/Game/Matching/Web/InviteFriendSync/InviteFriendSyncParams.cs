using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    public class InviteFriendSyncParams : RequestParamsBase
    {
        // посылаем identity внутрь json - чтобы сервер знал кто ходит
        [JsonName(Name = "identity")]
        public string Identity;

        // код находящий этот пользователь
        [JsonName(Name = "code")]
        public string Code;
    }
}

/*
 * Base request and params shared by every duel call. All requests go to one API path, and every
 * params object serializes the caller identity under the identity key.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;
using System;

namespace com.VelteRel.Duels.Web
{
    class DuelRequest : RequestBase
    {
        public DuelRequest(Type typeResponse) : base("/api/v1/duel", typeResponse)
        {
            
        }
    }

    class DuelRequestParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;
    }
}

/*
 * Arena "create" call: it targets the arena endpoint, expects a SimpleArenaResponse and adds no
 * parameters.
 */
using com.VelteRel.Web;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;


namespace com.VelteRel.Arena
{
    internal class CreateNewArenaRequest : RequestBase
    {
		
        public CreateNewArenaRequest()
                : base("/api/v1/arena", typeof(SimpleArenaResponse))
        {
            Method = "create";
        }
		
		
    }
}

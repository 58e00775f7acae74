/*
 * Base for rating calls that fixes the path to /api/v1/ratings; each subclass chooses the response
 * type.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Rating.Web
{
    public abstract class RatingRequest : RequestBase
    {
        public RatingRequest(Type typeResponse) : base("/api/v1/ratings", typeResponse)
        {
        }
    }
}

/*
 * PurchaseRequest is the base for purchase calls to "/api/v1/purchase". Its constructor is
 * internal, so outside this assembly only its subclasses, such as ValidatePurchaseRequest, can be
 * created.
 */
using Pathfinding.Serialization.JsonFx;
using System;
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web
{
    public class PurchaseRequest : RequestBase
    {
        internal PurchaseRequest(Type responseType)
            : base("/api/v1/purchase", responseType)
        {
        }
    }
}

/*
 * Response type for the ads check that adds no fields of its own.
 */
namespace com.VelteRel.Web
{
	class AdsResponse : ResponseBase
	{
		
	}
	 
}

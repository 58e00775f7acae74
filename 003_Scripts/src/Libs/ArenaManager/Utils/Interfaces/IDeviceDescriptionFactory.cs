/*
 * Factory contract that returns a DeviceDescription from GetDescription.
 */
namespace com.VelteRel.Web
{
	public interface IDeviceDescriptionFactory
	{
		DeviceDescription GetDescription();

	}
}

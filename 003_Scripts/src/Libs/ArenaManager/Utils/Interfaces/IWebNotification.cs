/*
 * Server notification with an id, domain, name and a loosely typed data dictionary.
 */
using System.Collections.Generic;

namespace com.VelteRel.Web
{
	public interface IWebNotification
	{
		string ID { get; }
		string Domain { get; }
		string Name { get; }
		IDictionary<string, object> Data { get; }
	}
}

/*
 * Client details carried by a request: a short platform code taken from the constants below and a
 * numeric version. These fields have no JSON names of their own.
 */
using System;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Web
{
	public class ClientInformation
	{
		public const string PLATFORM_IOS = "a";

		public const string PLATFORM_ANDROID = "g";

		public const string PLATFORM_EDITOR = "e";

		public const string PLATFORM_STANDALONE_WINDOWS = "win";

		public const string PLATFORM_STANDALONE_LINUX = "lin";

		public string Platform;

		public int Version;
    }
}

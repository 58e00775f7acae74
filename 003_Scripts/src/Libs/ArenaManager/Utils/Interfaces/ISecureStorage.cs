/*
 * String key-value store; keys must be non-null, while values and results may be null.
 */
using UnityEngine;
using JetBrains.Annotations;

namespace com.VelteRel.Web
{
	public interface ISecureStorage
	{
		void SetString([NotNull] string key, [CanBeNull] string value);

		[CanBeNull]
		string GetString([NotNull] string key);
	}
}

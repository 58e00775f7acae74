/*
 * Minimal logging contract with a single string Log method.
 */
using JetBrains.Annotations;

namespace com.VelteRel.Debug
{
	public interface IDebuger
	{
		void Log(string msg);
	}
}

/*
 * Error details: id, type, name, message, and a code held as a string.
 */
namespace com.VelteRel.Error
{
	public interface IErrorData
	{
		string Id { get; }
		ErrorType Type { get; }
		string Name { get; }
		string Message { get; }
		string Code { get; }
	}
}

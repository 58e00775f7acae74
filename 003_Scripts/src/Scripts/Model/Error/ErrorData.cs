/*
 * Immutable error record: every value is set once in the constructor, and Code defaults to an
 * empty string when omitted.
 */
using System;

namespace com.VelteRel.Error
{
	public class ErrorData : IErrorData
    {
		public ErrorData (string id, ErrorType type, string name, string message, string code = "")
		{
			Id = id;
			Type = type;
			Name = name;
			Message = message;
			Code = code;
		}

		public string Id { get; private set; }
		public ErrorType Type { get; private set; }
		public string Name { get; private set; }
		public string Message { get; private set; }
		public string Code { get; private set; }
    }
}

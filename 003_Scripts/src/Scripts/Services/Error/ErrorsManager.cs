/*
 * Static error hub with two paths: DispatchError raises OnErrorEvent with a null sender and an
 * ErrorEventArgs, while ErrorHandle passes an error object to the handler set by SetErrorHandler.
 */
using System;
using com.VelteRel.Error.Handler;
using JetBrains.Annotations;

namespace com.VelteRel.Error
{
    public static class ErrorsManager
    {
        private static IErrorHandler _errorHandler;
        private static EventHandler<ErrorEventArgs> _onErrorEvent;

        public static void SetErrorHandler([NotNull] IErrorHandler errorHandler)
        {
            // Not checked for null; storing null turns ErrorHandle into a no-op.
            _errorHandler = errorHandler;
        }
                
        public static event EventHandler<ErrorEventArgs> OnErrorEvent
        {
            add { _onErrorEvent += value; }
            remove { _onErrorEvent -= value; }
        }

        /// <summary>
        /// Code defaults to an empty string and action to null.
        /// </summary>
        public static void DispatchError( string title, string message, Action action = null, string code = "")
        {
            // With no subscribers the error is dropped.
            if (_onErrorEvent != null)
                _onErrorEvent(null, new ErrorEventArgs(title, message, action, code)); 
        }

        public static void ErrorHandle([NotNull] IErrorData error)
        {
            if (_errorHandler != null)
                _errorHandler.Handle(error);
        }
    }

    /// <summary>
    /// Error arguments.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        public readonly string Title;
        public readonly string Message;

        /// <summary>
        /// Optional callback supplied by the dispatcher; may be null.
        /// </summary>
        public readonly Action Action;
        public readonly string Code;

        public ErrorEventArgs(string title, string message, Action action, string code)
        {
            Title = title;
            Message = message;

            Action = action;
            Code = code;
        }
    }
}

/*
 * Forwards a WebError to ErrorsManager.ErrorHandle as an ErrorData built from its name, message
 * and code, with an empty id and ErrorType.None. Errors marked IsProcessed are skipped.
 */
using System;
using com.VelteRel.Error;
using JetBrains.Annotations;

namespace com.VelteRel.Web
{
    public static class WebErrorDispatcher
    {
        public static void DispatchError([NotNull] WebError error)
        {
            if (error == null) throw new ArgumentNullException("error");
            if (error.IsProcessed) return;

            var unityError = error.ToGameError();
            
            ErrorsManager.ErrorHandle(
                new ErrorData(
                    string.Empty,
                    ErrorType.None,
                    error.Name,
                    error.Message,
                    error.Code));
        }
    }
}

/*
 * Authorization window argument: auto-login flag, credentials to set, authorize with error
 * callback.
 */
using System;

public interface IWindowAuthorizationArg : IParameter
{
    bool UseAutoLogin { get; }

    void SetData(string email, string pass, string uid);
    void Authorize(Action errorCallback);
}

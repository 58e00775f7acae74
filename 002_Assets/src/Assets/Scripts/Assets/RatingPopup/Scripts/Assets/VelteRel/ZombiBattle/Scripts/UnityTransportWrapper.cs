using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using com.VelteRel.Web;
using UnityEngine;

/// <summary>
/// Отправляет JSON запроса методом POST через WWW; о завершении сообщает позже, в основном потоке.
/// </summary>
public class UnityTransportWrapper : MonoBehaviour, ITransportWrapper
{
    private static readonly Dictionary<string, string> Headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };

    public ITransportRequest Send(Uri uri, string data)
    {
        var request = new UnityTransportRequest(new WWW(uri.AbsoluteUri, Encoding.UTF8.GetBytes(data), Headers));
        StartCoroutine(request.Wait());
        return request;
    }
}

public class UnityTransportRequest : ITransportRequest
{
    private readonly WWW _www;

    public UnityTransportRequest(WWW www)
    {
        _www = www;
    }

    public event Action Completed;

    public bool IsCompleted { get; private set; }

    public bool IsError
    {
        get { return _www.error != null; }
    }

    public string Message
    {
        get { return _www.error; }
    }

    public string ResponseData
    {
        get { return _www.text; }
    }

    public IEnumerator Wait()
    {
        // Completion is set and raised once, after the WWW finishes, from the coroutine on the
        // main thread; a handler added later is never called, so callers check IsCompleted first.
        yield return _www;
        IsCompleted = true;
        if (Completed != null)
        {
            Completed();
        }
    }
}

using System;
using com.VelteRel.Serializer;
using com.VelteRel.Web;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Веб-контроллер для моделей: транспорт WWW и сериализатор JsonFx, обёрнутые фильтрами уведомлений и сетевых ошибок.
/// Адрес сервера из переменной окружения ZB_SERVER_URL, если она задана, важнее переданного.
/// </summary>
public static class UnityWebController
{
    private static UnityTransportWrapper _transport;

    public static Uri BaseUrl { get; private set; }

    public static IWebController WebController { get; private set; }

    public static void SetBaseUrl(string url)
    {
        BaseUrl = new Uri(Environment.GetEnvironmentVariable("ZB_SERVER_URL") ?? url);
        if (!_transport)
        {
            _transport = new GameObject("UnityWebController").AddComponent<UnityTransportWrapper>();
            Object.DontDestroyOnLoad(_transport.gameObject);
        }

        WebController = new NetworkErrorFilter(new NotificationFilter(new WebController(_transport, BaseUrl, new JsonFxSerializer())));
    }
}

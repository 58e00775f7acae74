/*
 * Sends requests to a server through a transport and turns the replies into response objects.
 * SendRequest serializes the request, posts it to a URI built from the base address and subscribes
 * Finish to the transport's completion. Finish builds the response, or a synthetic error response,
 * stores it on the request and runs Completed. After that it dispatches any error that is still
 * unprocessed.
 */
using System;
using com.VelteRel.Error;
using com.VelteRel.Serializer;
using JetBrains.Annotations;
using NLog;

namespace com.VelteRel.Web
{
    /// <summary>
    /// Отправляет запросы и получает ответы на/от указанного сервера.
    /// </summary>
    public class WebController : IWebController
    {
        /// <param name="transport">Объект для связи с сервером.</param>
        /// <param name="baseUri">Базовый Uri.</param>
        /// <param name="serializer">Сериализатор.</param>
        public WebController(ITransportWrapper transport, Uri baseUri, ISerializer serializer)
        {
            // All three dependencies are required, and each is checked here so later calls can use
            // them without null checks.
            if (transport == null) throw new ArgumentNullException("transport");
            if (baseUri == null) throw new ArgumentNullException("baseUri");
            if (serializer == null) throw new ArgumentNullException("serializer");

            this.transport = transport;
            this.baseUri = baseUri;
            this.serializer = serializer;
        }


        /// <inheritdoc/>
        public virtual void SendRequest(RequestBase request)
        {
            if (request == null) throw new ArgumentNullException("request");
            // Parameters is serialized as the params field, so a request without parameters must
            // still carry a RequestParamsBase.
            if (request.Parameters == null)
            {
                throw new ArgumentException(
                    "Request.Parameters is null. Use RequestParamsBase for requests with no parameters.",
                    "request");
            }

            // The relative URI is resolved against baseUri by System.Uri rules. With a base ending
            // in a slash it is appended after the last segment; without the slash it replaces that
            // segment.
            var uri = new Uri(baseUri, request.RelativeUri);
            var transportRequest = transport.Send(
                    uri,
                    Serialize(request));
            // Finish is subscribed only after Send returns, so a Completed raised inside Send
            // would not reach it.
            transportRequest.Completed += () => Finish(transportRequest, request);
        }


        /// <summary>
        /// Обработать запрос, пришедший с сервера.
        /// </summary>
        /// <param name="transportRequest"></param>
        /// <param name="request"></param>
        private void Finish(ITransportRequest transportRequest, RequestBase request)
        {
            ResponseBase response;
            if (transportRequest.IsError)
            {
                response = CreateTransportErrorResponse(request, transportRequest.Message);
            }
            else
            {
                try
                {
                    // The concrete type comes from the request's ResponseType, so each request
                    // subclass receives its own response class.
                    response = Deserialize(transportRequest.ResponseData, request.ResponseType);
                    response.Request = request;
                }
                catch (Pathfinding.Serialization.JsonFx.JsonDeserializationException e)
                {
                    // Only JSON deserialization errors are turned into an error response; any
                    // other exception from the serializer propagates out of Finish.
                    logger.Error("Bad JSON response. {0}", e);
                    response = CreateJsonErrorResponse(request);
                }
            }

            // Response is set before Completed runs, so handlers can read it. The error check
            // comes after, so a handler that sets Error.IsProcessed stops the dispatch.
            request.Response = response;
            request.OnCompleted();

            if (response != null && !response.Ok && !response.Error.IsProcessed)
                PostProcessError(response);
        }


        protected void PostProcessError([NotNull] ResponseBase response)
        {
            WebErrorDispatcher.DispatchError(response.Error);
        }


        private ResponseBase Deserialize(string data, Type type)
        {
            return (ResponseBase) serializer.Deserialize(data, type);
        }


        private string Serialize(RequestBase request)
        {
            return serializer.Serialize(request);
        }


        #region Protected Helpers

        /// <summary>
        /// Both error builders copy the request's Method and leave IsProcessed false, so the error
        /// is dispatched unless a completion handler flags it.
        /// </summary>
        protected static ResponseBase CreateTransportErrorResponse(
            [NotNull] RequestBase request, [NotNull] string message)
        {
            return new ResponseBase
                {
                    Method = request.Method,
                    Ok = false,
                    Error = new WebError
                        {
                            Message = message,
                            IsProcessed = false,
                        },
                    Request = request,
                };
        }


        protected static ResponseBase CreateJsonErrorResponse([NotNull] RequestBase request)
        {
            return new ResponseBase
                {
                    Method = request.Method,
                    Ok = false,
                    Error = new WebError
                        {
                            Message = "Bad response from server.",
                            IsProcessed = false,
                        },
                    Request = request,
                };
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Отправляет и принимает запросы.
        /// </summary>
        private readonly ITransportWrapper transport;

        /// <summary>
        /// Адрес для запросов.
        /// </summary>
        private readonly Uri baseUri;

        private readonly ISerializer serializer;

        private readonly Logger logger = LogManager.GetLogger("WebController");

        #endregion
    }
}

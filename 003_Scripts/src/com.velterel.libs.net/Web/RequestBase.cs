using System;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Web
{
    /// <summary>
    /// Представляет запрос серверу.
    /// </summary>
    public class RequestBase
    {
        /// <summary>
        /// Создаёт запрос без данных, с пустым URI и стандартным ResponseBase.
        /// </summary>
        public RequestBase()
                : this(string.Empty, typeof(ResponseBase))
        {
        }


        /// <summary>
        /// Создаёт запрос без данных с указанным URI и указанным типом ResponseBase.
        /// </summary>
        /// <param name="relativeUri">URI.</param>
        /// <param name="responseType">Тип ответа.</param>
        public RequestBase(string relativeUri, Type responseType)
        {
            RelativeUri = relativeUri;
            ResponseType = responseType;
            
            Parameters = new RequestParamsBase();
        }


        /// <summary>
        /// Ответ, после прихода ответа.
        /// Будет <c>null</c>, до прихода ответа.
        /// </summary>
        [JsonIgnore]
        public ResponseBase Response { get; internal set; }


        /// <summary>
        /// Метод, который будет выполнен после <see cref="IWebController"/> завершит обработку запроса
        /// и оповестит о завершении, как успешном, так и нет.
        /// </summary>
        [JsonIgnore]
        public Action Completed;


        /// <summary>
        /// Вызывает Completed для запроса.
        /// </summary>
        internal void OnCompleted()
        {
            if (Completed != null)
                Completed();
        }


        public override string ToString()
        {
            return new System.Text.StringBuilder()
                .Append(RelativeUri)
                .Append(" : ")
                .Append(Method)
                .ToString();
        }


        #region Public Fields

        /// <summary>
        /// URI для запроса, по отношению к базовому.
        /// </summary>
        [JsonIgnore] internal readonly string RelativeUri;

        /// <summary>
        /// Тип ResponseBase запроса.
        /// </summary>
        [JsonIgnore] public readonly Type ResponseType;

        #endregion

        #region JSON

        [JsonName("clnt")] public ClientInformation ClientInformation;

        [JsonName("method")] public string Method;

        [JsonName("params")] public RequestParamsBase Parameters;

        #endregion
    }
}

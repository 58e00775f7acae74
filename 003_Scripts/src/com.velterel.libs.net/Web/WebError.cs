using System.Text;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;
using UIntError = com.VelteRel.Error;

namespace com.VelteRel.Web
{
    public class WebError
    {
        #region JSON

        [JsonName(Name = "name")]
        public string Name;

        [JsonName(Name = "message")]
        public string Message;

        /// <summary>
        /// Код ошибки. Может быть <c>null</c>, что воспринимается как отсутствие кода.
        /// </summary>
        [JsonName(Name = "code")]
        public string Code = string.Empty;

        #endregion

        #region ===  Категории ошибок. Должны совпадать с бекендом.  ===
        /// <summary>Ошибки, связанные с отправкой или работой с сетью.</summary>
        public const string CAT_NETWORK = "network";

        /// <summary>Системные ошибки, связаные с тем, что запущенно.</summary>
        public const string CAT_SYSTEM = "system";

        /// <summary>Ошибки безопасности, попытки обойти клиент.</summary>
        public const string CAT_SECURITY = "security";

        /// <summary>Ошибки, возникающие из-за покупки чего-то.</summary>
        public const string CAT_PURCHASE = "purchase";

        /// <summary>Ошибки, связанные с лобби.</summary>
        public const string CAT_LOBBY = "lobby";

        /// <summary>Ошибки, возникающие во время боя.</summary>
        public const string CAT_BATTLE = "battle";
        #endregion
        public bool IsProcessed;

        public WebError()
        {
        }


        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(" ");
            sb.Append(Message);
            return sb.ToString();
        }


        public UIntError.IErrorData ToGameError()
        {
            return new UIntError.ErrorData("noneId", ErrorType.None, string.Empty, "Unknown error.", string.Empty);
        }
    }
}

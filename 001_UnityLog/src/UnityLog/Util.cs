/*
 * Helpers for the log client: a UTC timestamp string, a random uppercase token for session IDs,
 * and escaping of text for XML.
 */
namespace melvelia.UnityLogClient
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class Util
    {
        public static string ClientTime
        {
            get
            {
                return DateTime.UtcNow.ToString("yyyy-MM-dd-HH-mm-ss");
            }
        }

        public static string RandomString(int size)
        {
            StringBuilder sb = new StringBuilder();
            char c;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < size; i++)
                {
                    rng.GetBytes(buffer);
                    // Dividing by 2^32 maps the four random bytes into [0, 1), so 26 * sample + 65
                    // floors to 65..90, which is 'A'..'Z'; for example, a sample of 0.5 gives 78,
                    // which is 'N'.
                    double sample = BitConverter.ToUInt32(buffer, 0) / 4294967296.0;
                    c = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * sample + 65)));
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static string XmlFormat(string data)
        {
            StringBuilder strBu = new StringBuilder(data);

            // The ampersand is replaced first so the ampersands added by the later entity
            // replacements are not escaped again.
            strBu.Replace("&", "&amp;");
            strBu.Replace("<", "&lt;");
            strBu.Replace(">", "&gt;");
            strBu.Replace("\"", "&quot;");
            strBu.Replace("'", "&apos;");
            strBu.Replace("[", " ");
            strBu.Replace("]", " ");
            strBu.Replace("+", " ");
            strBu.Replace("^", " ");

            return strBu.ToString();
        }
    }
}

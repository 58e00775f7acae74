/*
 * Holds a name-to-value map and reads entries back converted to a requested type.
 */
using System.Collections.Generic;
using System;

namespace com.VelteRel
{
    public class HasAttributes
    {
        public Dictionary<string, object> Attributes;

        public HasAttributes()
        {
            Attributes = new Dictionary<string, object>();
        }

        /// <summary>
        /// Keeps the given dictionary itself, so the caller's later changes show here. Null is
        /// accepted and makes every lookup return default.
        /// </summary>
        public HasAttributes(Dictionary<string, object> attributes)
        {
            Attributes = attributes;
        }

        /// <summary>
        /// A missing name gives default(T). A present value goes through Convert.ChangeType, so a
        /// stored long 5 read as int gives 5 and the string "12" gives 12, while a value that
        /// cannot be converted throws.
        /// </summary>
        public T GetAttribute<T>(string attributeName)
        {
            var result = default(T);

            if (Attributes != null && Attributes.ContainsKey(attributeName))
            {
                result = (T)Convert.ChangeType(Attributes[attributeName], typeof(T));
            }

            return result;
        }
    }
}

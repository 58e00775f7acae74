/*
 * Parses a string into enum type T by member name, trying an exact match first and then ignoring
 * case, and returns false instead of throwing.
 */
using System;

namespace Assets.VelteRel.ZombiBattle.Scripts.Utils
{
    public static class EnumHelper
    { 
        public static bool EnumTryParse<T>(this string inputString, out T result)
        {
            if (Enum.IsDefined(typeof(T), inputString))
            {
                result = (T)Enum.Parse(typeof(T), inputString, true);
                return true;
            }

            // Only names are compared, so numeric text like "1" returns false.
            foreach (var s in Enum.GetNames(typeof(T)))
            {
                if (!s.Equals(inputString, StringComparison.OrdinalIgnoreCase))
                    continue;

                result = (T)Enum.Parse(typeof(T), s);
                return true;
            }

            result = default(T);
            return false;
        }
    }
}

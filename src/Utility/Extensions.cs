/*
 * Lets a string be checked in call style, such as s.IsIban(), by passing it unchanged to the
 * matching AccountValidator method.
 */
namespace SolneNor.Utility
{
    public static class Extensions
    {
        /// <summary>
        /// Callable on null, as extension calls are static; the validator then returns false.
        /// </summary>
        public static bool IsBic(this string s)
        {
            return AccountValidator.ValidateBic(s);
        }

        public static bool IsBban(this string s)
        {
            return AccountValidator.ValidateBban(s);
        }

        public static bool IsIban(this string s)
        {
            return AccountValidator.ValidateIban(s);
        }

        public static bool IsCvr(this string s)
        {
            return AccountValidator.ValidateCvr(s);
        }

        public static bool IsCpr(this string s)
        {
            return AccountValidator.ValidateCpr(s);
        }
    }
}

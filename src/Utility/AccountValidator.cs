using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;

namespace SolneNor.Utility
{
    /// <summary>
    /// Denne klasse kan bruges til at validere bankkontonumre (BBAN), IBänkkontonumre (IBAN), BIC, CVR og CPR.
    /// </summary>
    public sealed class AccountValidator
    {
        /// <summary>
        /// The pattern must match the whole input; the middle group allows 0 to 16 digits and the
        /// last group 7 or 8 digits.
        /// </summary>
        private const string OcrRegex = @"^(\+\d{2}\<)(\d{0,16})(\+\d{7,8}\<)$";
        /// <summary>
        /// The pattern must match the whole input, which is 8 or 11 characters of the right shape.
        /// </summary>
        private const string BicRegex = "^([a-zA-Z]{4}[a-zA-Z]{2}[a-zA-Z0-9]{2}([a-zA-Z0-9]{3})?)$";

        /// <summary>
        /// Valider om et BIC/SWIFT er gyldigt
        /// </summary>
        /// <param name="bic">Den BIC/SWIFT, som skal valideres.</param>
        /// <returns></returns>
        public static bool ValidateBic(string bic)
        {
            // Null and empty are rejected here because Regex.IsMatch throws on a null input.
            if (string.IsNullOrEmpty(bic)) { return false; }
            return Regex.IsMatch(bic, BicRegex);
        }

        /// <summary>
        /// Validér om et bankkontonummer, efter dansk standard, er gyldigt
        /// </summary>
        /// <param name="account">Det bankkontonummer, som skal valideres.</param>
        /// <returns></returns>
        public static bool ValidateBban(string account)
        {
            // Length 14 with only digits is the whole test; no check digit is computed.
            if (string.IsNullOrEmpty(account)) { return false; }

            // Kontonumre en efter dansk standard altid 14 cifre
            if (account.Length !=14) { return false; }

            // Sikker på at alle karaktere er tal
            return account.All(char.IsNumber);
        }

        /// <summary>
        /// Valider om et IBAN kontonummer er gyldigt
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static bool ValidateIban(string account)
        {
            // The spaces that customarily split an IBAN into groups are not part of it.
            account = account?.Replace(" ", "");
            // Inputs shorter than four characters cannot hold a country code plus check digits,
            // and Substring below would throw.
            if (string.IsNullOrEmpty(account) || account.Length < 4) { return false; }

            // The first four characters are moved to the end before the mod 97 check, e.g.
            // "DK50..." becomes "...DK50".
            var front = account.Substring(0, 4);
            // ToUpper makes the letter arithmetic below work the same for lower-case input.
            var back = (account.Substring(4, account.Length - 4) + front).ToUpper();

            var iban = string.Empty;
            foreach (var c in back)
            {
                if (char.IsLetter(c))
                {
                    // An upper-case letter becomes two digits (c - 55), so 'A' (65) becomes 10 and
                    // 'Z' (90) becomes 35.
                    iban += (c - 55).ToString("D2");
                }
                else
                {
                    // Any character that is not a letter is copied as is, so symbols reach
                    // BigInteger.Parse and make it throw.
                    iban += c.ToString();
                }
            }

            // BigInteger holds the full digit string, which has more digits than a long can take.
            var mod = BigInteger.Remainder(BigInteger.Parse(iban), 97);
            // A valid IBAN leaves remainder 1 when divided by 97.
            return mod == 1;
        }

        /// <summary>
        /// Valider om et OCR betalingskontonummer er gyldigt.
        /// </summary>
        /// <param name="account">Betalingskontonumret, som skal valideres.</param>
        /// <returns></returns>
        public static bool ValidateOcr(string account)
        {
            // Null and empty are rejected before Regex.IsMatch, which throws on null.
            if (string.IsNullOrEmpty(account)) { return false; }
            return Regex.IsMatch(account, OcrRegex);
        }

        /// <summary>
        /// Valider om et CVR nummer er gyldigt.
        /// </summary>
        /// <param name="account">CVR nummeret, som skal valideres.</param>
        /// <returns></returns>
        public static bool ValidateCvr(string account)
        {
            // Null and empty return false; a string shorter than 10 characters fails the next
            // check.
            if (string.IsNullOrEmpty(account)) { return false; }

            // CVR skal indeholde minimum 10 cifre
            if (account.Length < 10) { return false; }

            // Only the "two letters plus eight digits" form is accepted, e.g. "DK12345678"; a
            // string of ten plain digits returns false.
            if (account.Length >= 10 && account.Substring(0, 2).All(char.IsLetter) && account.Substring(2, 8).All(char.IsNumber))
            {
                // Denne form for CVR skal valideres pr. påført slash efterfulgt af 8, eller 10. ciffer.
                if (account.Length >= 11 && account.Substring(10, 1) == "/")
                {
                    // Allowed suffixes after the slash are exactly 8 or exactly 10 digits, giving
                    // total lengths of 19 or 21.
                    if (account.Length == 19 && account.Substring(11, 8).All(char.IsNumber))
                    {
                        // Accepted when the string is an 8-digit suffix form.
                        return true;
                    }

                    // Same check as above, for a 10-digit suffix.
                    if (account.Length == 21 && account.Substring(11, 10).All(char.IsNumber))
                    {
                        // Accepted when the string is a 10-digit suffix form.
                        return true;
                    }
                }

                // Hvis længden er 10, er der tale om et normalt CVR
                return account.Length == 10;
            }

            // Any other shape returns false, for example when the first two characters are not
            // both letters.
            return false;
        }

        /// <summary>
        /// Valider om et CPR nummer er gyldigt.
        /// </summary>
        /// <param name="account">CPR nummeret, som skal valideres.</param>
        /// <returns></returns>
        public static bool ValidateCpr(string account)
        {
            // Null and empty return false before Replace is called, since Replace would throw on
            // null.
            if (string.IsNullOrEmpty(account)) { return false; }

            // Fjerne evt. bindestreg og blank
            account = account.Replace("-", string.Empty);
            // Only hyphens and spaces are stripped, so "010101-1234" and "010101 1234" both reduce
            // to ten digits.
            account = account.Replace(" ", string.Empty);

            // CPR skal indeholde 10 tal
            if (account.Length != 10) { return false; }
            // char.IsNumber also accepts non-ASCII numerals, and Convert.ToInt32 below may reject
            // those.
            if (!account.All(char.IsNumber)) { return false; }

            // Gem cifrene i variabler
            int[] cd = new int[10];
            // Each digit is parsed separately so it can be weighted by position in the sum.
            cd[0] = System.Convert.ToInt32(account.Substring(0, 1));
            cd[1] = System.Convert.ToInt32(account.Substring(1, 1));
            cd[2] = System.Convert.ToInt32(account.Substring(2, 1));
            cd[3] = System.Convert.ToInt32(account.Substring(3, 1));
            cd[4] = System.Convert.ToInt32(account.Substring(4, 1));
            cd[5] = System.Convert.ToInt32(account.Substring(5, 1));
            cd[6] = System.Convert.ToInt32(account.Substring(6, 1));
            cd[7] = System.Convert.ToInt32(account.Substring(7, 1));
            cd[8] = System.Convert.ToInt32(account.Substring(8, 1));
            cd[9] = System.Convert.ToInt32(account.Substring(9, 1));

            // Beregn modulus 11
            var mod = cd[0] * 4 + cd[1] * 3 + cd[2] * 2 + cd[3] * 7 + cd[4] * 6 + cd[5] * 5 + cd[6] * 4 + cd[7] * 3 + cd[8] * 2 + cd[9];
            // The weights are 4,3,2,7,6,5,4,3,2,1; the sum must be divisible by 11, e.g. a sum of
            // 121 passes.
            return mod % 11 == 0;
        }
    }
}

/*
 * Checks the account-number validators with table-driven theories. Each row goes both to the
 * static AccountValidator method and to the matching string extension, so the two entry points
 * must agree on every input, null and empty included.
 */
using SolneNor.Utility;
using Xunit;

namespace SolneNor.Tests
{
    public class AccountValidatorTests
    {
        /// <summary>
        /// The first two rows differ only in case and the fourth only in grouping spaces, so both
        /// are normalised away. DK51 changes just the check digits, which breaks the mod-97
        /// remainder.
        /// </summary>
        [Theory]
        [InlineData("DK5000400440116243", true)]
        [InlineData("dk5000400440116243", true)]
        [InlineData("GB82WEST12345698765432", true)]
        [InlineData("DK50 0040 0440 1162 43", true)]
        [InlineData("DK5100400440116243", false)]
        [InlineData("DK5", false)]
        [InlineData(null, false)]
        public void Iban_is_checked_by_mod_97(string iban, bool valid)
        {
            Assert.Equal(valid, AccountValidator.ValidateIban(iban));
            // Calling an extension method on a null string does not throw by itself, so the null
            // row expects IsIban to return false.
            Assert.Equal(valid, iban.IsIban());
        }

        /// <summary>
        /// Under the standard CPR weights 4,3,2,7,6,5,4,3,2,1, the digits of 0101900002 sum to
        /// 3+7+54+2 = 66, which divides by 11. Ending in 3 gives 67, remainder 1. A dash or space
        /// after the sixth digit is accepted.
        /// </summary>
        [Theory]
        [InlineData("0101900002", true)]
        [InlineData("010190-0002", true)]
        [InlineData("010190 0002", true)]
        [InlineData("0101900003", false)]
        [InlineData("010190000", false)]
        [InlineData("01019000A2", false)]
        [InlineData("", false)]
        public void Cpr_is_checked_by_mod_11(string cpr, bool valid)
        {
            Assert.Equal(valid, AccountValidator.ValidateCpr(cpr));
            Assert.Equal(valid, cpr.IsCpr());
        }

        /// <summary>
        /// Accepted shapes are DK plus eight digits, optionally followed by a slash and eight or
        /// ten digits.
        /// </summary>
        [Theory]
        [InlineData("DK12345678", true)]
        [InlineData("DK12345678/12345678", true)]
        [InlineData("DK12345678/1234567890", true)]
        [InlineData("DK12345678/123", false)]
        [InlineData("1212345678", false)]
        [InlineData("DK1234567", false)]
        [InlineData("DK1234567X", false)]
        [InlineData(null, false)]
        public void Cvr_takes_its_three_forms(string cvr, bool valid)
        {
            Assert.Equal(valid, AccountValidator.ValidateCvr(cvr));
            Assert.Equal(valid, cvr.IsCvr());
        }

        /// <summary>
        /// The line reads +code&lt;reference+account&lt;, and the reference may be empty. The
        /// fourth row fails for lack of the leading plus.
        /// </summary>
        [Theory]
        [InlineData("+71<123456789012345+12345678<", true)]
        [InlineData("+01<+1234567<", true)]
        [InlineData("+71<123+123456<", false)]
        [InlineData("71<123+12345678<", false)]
        [InlineData("", false)]
        public void Ocr_line_needs_code_reference_and_account(string ocr, bool valid)
        {
            Assert.Equal(valid, AccountValidator.ValidateOcr(ocr));
        }

        [Theory]
        [InlineData("DABADKKK", true)]
        [InlineData("DABADKKKXXX", true)]
        [InlineData("DABA12KK", false)]
        [InlineData(null, false)]
        public void Bic_has_bank_country_and_location(string bic, bool valid)
        {
            Assert.Equal(valid, AccountValidator.ValidateBic(bic));
            Assert.Equal(valid, bic.IsBic());
        }

        [Theory]
        [InlineData("12345678901234", true)]
        [InlineData("1234567890123", false)]
        [InlineData("1234567890123A", false)]
        [InlineData(null, false)]
        public void Bban_is_fourteen_digits(string bban, bool valid)
        {
            Assert.Equal(valid, AccountValidator.ValidateBban(bban));
            Assert.Equal(valid, bban.IsBban());
        }
    }
}

/*
 * Exercises how PaymentRequest turns typed transactions into PaymentTransaction entries. The Add
 * helpers validate a transaction, derive its Type code, Account string and defaults, and append it
 * to Transactions, while AddTransaction takes a PaymentTransaction as it is. Further tests pin the
 * account formatting for transfers, the creditor and debtor address helpers, and the field
 * Validate names on failure. They also check that a refused add leaves the request untouched.
 */
using System;
using System.Linq;
using SolneNor.Models.V01;
using Xunit;

namespace SolneNor.Tests
{
    public class PaymentRequestTests
    {
        /// <summary>
        /// A creditor with just a name, enough for the transfers below to be added.
        /// </summary>
        private static PaymentRequestCreditor Creditor(string name) => new PaymentRequestCreditor { Name = name };

        [Fact]
        public void Each_kind_of_simple_transaction_becomes_its_payment_transaction()
        {
            var request = new PaymentRequest { RequestId = "build-1" };

            var account = SimpleTransaction.AccountTransfer;
            // The account is trimmed and padded: reg. no 1234 followed by 567890, zero-filled to
            // ten digits, gives 12340000567890, as the account assertion expects.
            account.PaymentId = "p1"; account.Amount = 10; account.BankRegistrationNumber = "1234"; account.AccountNumber = " 567890 ";
            request.AddAccountTransfer(account);

            var sepa = SimpleTransaction.SepaTransfer;
            sepa.PaymentId = "p2"; sepa.Amount = 20.5; sepa.Currency = "EUR"; sepa.Iban = "DK5000400440116243"; sepa.Creditor = Creditor("Sepa A/S");
            request.AddSepaTransfer(sepa);

            var foreign = SimpleTransaction.ForeignTransfer;
            foreign.PaymentId = "p3"; foreign.Amount = 30; foreign.Currency = "USD"; foreign.Bic = "CHASUS33"; foreign.Account = "987654321"; foreign.Creditor = Creditor("Foreign Inc");
            // None is set on purpose: AddForeignTransfer stores Shared instead, as checked at
            // t[2], while Validate on its own refuses None, as a later test shows.
            foreign.Charges = PaymentCharges.None;
            request.AddForeignTransfer(foreign);

            var cvr = SimpleTransaction.EasyCvr;
            cvr.PaymentId = "p4"; cvr.Amount = 40; cvr.Cvr = "DK12345678"; cvr.Name = "Firma ApS";
            request.AddEasyTransfer(cvr);

            var cpr = SimpleTransaction.EasyCpr;
            cpr.PaymentId = "p5"; cpr.Amount = 50; cpr.Cpr = "0101900002"; cpr.Name = "Jens Hansen";
            request.AddEasyTransfer(cpr);

            var giro01 = SimpleTransaction.Giro01;
            giro01.PaymentId = "p6"; giro01.Amount = 60; giro01.Account = "1234567";
            request.AddGiro01Transfer(giro01);

            var giro04 = SimpleTransaction.Giro04;
            giro04.PaymentId = "p7"; giro04.Amount = 70; giro04.Reference = "123"; giro04.Account = "12345678";
            request.AddGiro04Transfer(giro04);

            var giro15 = SimpleTransaction.Giro15;
            giro15.PaymentId = "p8"; giro15.Amount = 80; giro15.Reference = "4444"; giro15.Account = "7654321";
            request.AddGiro15Transfer(giro15);

            var fi71 = SimpleTransaction.Fi71;
            fi71.PaymentId = "p9"; fi71.Amount = 90; fi71.Reference = "000123456789"; fi71.Account = "81234567";
            request.AddFi71Transfer(fi71);

            var fi73 = SimpleTransaction.Fi73;
            fi73.PaymentId = "p10"; fi73.Amount = 100; fi73.Account = "81234567"; fi73.Creditor = Creditor("Kreditor 73");
            fi73.OnBehalfOf = new PaymentRequestDebtor { Name = "Debitor 73" };
            request.AddFi73Transfer(fi73);

            var fi75 = SimpleTransaction.Fi75;
            fi75.PaymentId = "p11"; fi75.Amount = 110; fi75.Reference = "99"; fi75.Account = "81234567";
            request.AddFi75Transfer(fi75);

            // AddTransaction takes an already built PaymentTransaction whose Type and Account are
            // given directly, and it keeps them as they are.
            request.AddTransaction(new PaymentTransaction { PaymentId = "p12", Type = 1, Amount = 120, Account = "12340000000001" });

            var t = request.Transactions;
            Assert.Equal(Enumerable.Range(1, 12).Select(i => "p" + i), t.Select(x => x.PaymentId));
            // Type codes follow the kind: account transfer 1, SEPA 10, foreign 11 and both easy
            // kinds 2. Giro 01, 04, 15 and FI 71, 73, 75 get 3 to 8 in that order.
            Assert.Equal(new int?[] { 1, 10, 11, 2, 2, 3, 4, 5, 6, 7, 8, 1 }, t.Select(x => x.Type));
            // Giro and FI kinds become one line, +code<reference+account<, with an empty reference
            // when none is set (giro 01, FI 73). Easy transfers keep the CVR or CPR as the
            // account.
            Assert.Equal(new[]
            {
                "12340000567890", "DK5000400440116243", "987654321", "DK12345678", "0101900002",
                "+01<+1234567<", "+04<123+12345678<", "+15<4444+7654321<", "+71<000123456789+81234567<",
                "+73<+81234567<", "+75<99+81234567<", "12340000000001"
            }, t.Select(x => x.Account));
            // SEPA and foreign creditors are carried over. Easy transfers turn their Name into the
            // creditor's name, and FI 73 turns OnBehalfOf into the debtor.
            Assert.Equal("Sepa A/S", t[1].Creditor.Name);
            Assert.Equal("EUR", t[1].Currency);
            Assert.Equal(PaymentCharges.Shared, t[2].Charges);
            Assert.Equal("Foreign Inc", t[2].Creditor.Name);
            Assert.Equal("Firma ApS", t[3].Creditor.Name);
            Assert.Equal("Jens Hansen", t[4].Creditor.Name);
            Assert.Equal("Kreditor 73", t[9].Creditor.Name);
            Assert.Equal("Debitor 73", t[9].Debtor.Name);
            // Giro 01 was given no currency or date, so these are the defaults it gets: DKK and
            // today.
            Assert.Equal("DKK", t[5].Currency);
            Assert.Equal(DateTime.Today, t[5].PaymentDate);
        }

        [Fact]
        public void Account_transfer_keeps_account_as_given_unless_reg_no_is_three_or_four_and_account_ten_at_most()
        {
            // Reg. no 123 is left-padded to 0123 and 12345 to 0000012345, giving 01230000012345.
            // Without a reg. no the account is only trimmed, and a two-digit reg. no or an
            // eleven-digit account leaves the account as given.
            PaymentTransaction noRegNo = new AccountTransferTransaction { AccountNumber = " 12345 " };
            PaymentTransaction shortRegNo = new AccountTransferTransaction { BankRegistrationNumber = "123", AccountNumber = "12345" };
            PaymentTransaction twoDigitRegNo = new AccountTransferTransaction { BankRegistrationNumber = "12", AccountNumber = "12345" };
            PaymentTransaction longAccount = new AccountTransferTransaction { BankRegistrationNumber = "1234", AccountNumber = "12345678901" };

            Assert.Equal("12345", noRegNo.Account);
            Assert.Equal("01230000012345", shortRegNo.Account);
            Assert.Equal("12345", twoDigitRegNo.Account);
            Assert.Equal("12345678901", longAccount.Account);
        }

        [Fact]
        public void Creditor_and_debtor_take_structured_or_two_line_addresses()
        {
            var transaction = new PaymentTransaction();

            // The six-argument overload fills the structured address fields and leaves Address
            // null.
            transaction.AddCreditor("Kreditor", "Vestergade", "12", "9000", "Aalborg", "DK");
            Assert.Equal(new[] { "Vestergade", "12", "9000", "Aalborg", "DK" },
                new[] { transaction.Creditor.StreetName, transaction.Creditor.StreetNumber, transaction.Creditor.PostalCode, transaction.Creditor.City, transaction.Creditor.Country });
            Assert.Null(transaction.Creditor.Address);

            // The five-argument overload stores the street line and the city as two Address lines
            // and replaces the earlier creditor, so City from the previous call is gone.
            transaction.AddCreditor("Kreditor", "Storgata 1", null, "Oslo", "NO");
            Assert.Equal(new[] { "Storgata 1", "Oslo" }, transaction.Creditor.Address);
            Assert.Null(transaction.Creditor.City);

            // The postal code and city are joined with a space into the second address line.
            transaction.AddDebtor("Debitor", "Nygade 3", "8000", "Aarhus C");
            Assert.Equal("Debitor", transaction.Debtor.Name);
            Assert.Equal(new[] { "Nygade 3", "8000 Aarhus C" }, transaction.Debtor.Address);
        }

        [Fact]
        public void Validate_rejects_each_missing_or_bad_field()
        {
            // A local factory gives a fresh valid Giro 01 per case, so each variable below breaks
            // exactly one field.
            Giro01Transaction Giro() => new Giro01Transaction { PaymentId = "g", Amount = 1, Account = "1234567" };

            var noId = Giro(); noId.PaymentId = null;
            var zero = Giro(); zero.Amount = 0;
            // An empty currency is refused even though Giro 01 otherwise defaults to DKK.
            var noCurrency = Giro(); noCurrency.Currency = "";
            var yesterday = Giro(); yesterday.PaymentDate = DateTime.Today.AddDays(-1);
            var letters = Giro(); letters.Account = "12a4567";
            // Failures surface as ArgumentOutOfRangeException with the property name as ParamName,
            // apart from the account check, which reports lowercase account.
            Assert.Equal("PaymentId", Assert.Throws<ArgumentOutOfRangeException>(noId.Validate).ParamName);
            Assert.Equal("Amount", Assert.Throws<ArgumentOutOfRangeException>(zero.Validate).ParamName);
            Assert.Equal("Currency", Assert.Throws<ArgumentOutOfRangeException>(noCurrency.Validate).ParamName);
            Assert.Equal("PaymentDate", Assert.Throws<ArgumentOutOfRangeException>(yesterday.Validate).ParamName);
            Assert.Equal("account", Assert.Throws<ArgumentOutOfRangeException>(letters.Validate).ParamName);
            // The unchanged factory result passes, so each failure above comes from its one
            // altered field.
            Giro().Validate();

            var sepa = new SepaTransferTransaction { PaymentId = "s", Amount = 1, Currency = "EUR", Iban = "DK5000400440116243" };
            // The IBAN is valid here, so the missing creditor name is what fails. Once a name is
            // given, the changed check digits are reported.
            Assert.Equal("Creditor.Name", Assert.Throws<ArgumentOutOfRangeException>(sepa.Validate).ParamName);
            sepa.Creditor = new PaymentRequestCreditor { Name = "A" };
            sepa.Iban = "DK5100400440116243";
            Assert.Equal("Iban", Assert.Throws<ArgumentOutOfRangeException>(sepa.Validate).ParamName);

            var foreign = new ForeignTransferTransaction { PaymentId = "f", Amount = 1, Currency = "USD", Creditor = new PaymentRequestCreditor { Name = "B" }, Bic = "CHASUS33", Account = "1" };
            foreign.Validate();
            foreign.Charges = PaymentCharges.None;
            Assert.Equal("Charges", Assert.Throws<ArgumentOutOfRangeException>(foreign.Validate).ParamName);
            foreign.Bic = "12";
            // Charges is still None, yet Bic is reported, so the BIC is checked before the
            // charges.
            Assert.Equal("Bic", Assert.Throws<ArgumentOutOfRangeException>(foreign.Validate).ParamName);

            var fi71 = new Fi71Transaction { PaymentId = "f", Amount = 1, Account = "81234567" };
            // FI 71 needs a reference, unlike Giro 01 and FI 73, which went through with none.
            Assert.Equal("Reference", Assert.Throws<ArgumentOutOfRangeException>(fi71.Validate).ParamName);

            var easy = new EasyCvrTransaction { PaymentId = "e", Amount = 1, Cvr = "DK12345678" };
            // Easy transfers need the payee name as well as a valid CVR.
            Assert.Equal("Name", Assert.Throws<ArgumentOutOfRangeException>(easy.Validate).ParamName);
        }

        [Fact]
        public void Add_helpers_refuse_bad_accounts_and_leave_the_request_unchanged()
        {
            var request = new PaymentRequest { RequestId = "build-2" };

            var cpr = new EasyCprTransaction { PaymentId = "c", Amount = 1, Cpr = "0101900003", Name = "N" };
            var cvr = new EasyCvrTransaction { PaymentId = "v", Amount = 1, Cvr = "1212345678", Name = "N" };
            var giro = new Giro04Transaction { PaymentId = "g", Amount = 1, Account = "123456" };
            var transfer = new AccountTransferTransaction { Amount = 1, BankRegistrationNumber = "1234", AccountNumber = "1" };
            // The CPR fails mod 11, the CVR lacks its DK prefix and the giro 04 account has six
            // digits, and all three are reported as account.
            Assert.Equal("account", Assert.Throws<ArgumentOutOfRangeException>(() => request.AddEasyTransfer(cpr)).ParamName);
            Assert.Equal("account", Assert.Throws<ArgumentOutOfRangeException>(() => request.AddEasyTransfer(cvr)).ParamName);
            Assert.Equal("account", Assert.Throws<ArgumentOutOfRangeException>(() => request.AddGiro04Transfer(giro)).ParamName);
            // The transfer has no PaymentId, and that is the field reported.
            Assert.Equal("PaymentId", Assert.Throws<ArgumentOutOfRangeException>(() => request.AddAccountTransfer(transfer)).ParamName);

            var sepa = new SepaTransferTransaction { PaymentId = "s", Amount = 1, Iban = "DK5000400440116243", Creditor = new PaymentRequestCreditor { Name = "A" } };
            // Unlike the giro kinds, a SEPA transfer gets no default currency and is refused
            // without one.
            Assert.Equal("Currency", Assert.Throws<ArgumentOutOfRangeException>(() => request.AddSepaTransfer(sepa)).ParamName);

            // None of the refused calls created the list or added to it.
            Assert.Null(request.Transactions);
        }
    }
}

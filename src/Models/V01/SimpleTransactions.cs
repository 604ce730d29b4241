/*
 * Builds outgoing payments from simple input objects, one kind per class. SimpleTransaction holds
 * the fields every kind shares and sets today's date and DKK in its constructor. Each subclass
 * adds its own recipient fields and overrides Validate to check them after the base checks. An
 * implicit conversion then maps each kind onto the general PaymentTransaction, choosing the
 * payment type and encoding the account; giro and card slips use a +NN<reference+account< string.
 * The conversions never call Validate, so the order is create, fill, Validate, and only then
 * convert.
 */
using System;
using System.Linq;
using SolneNor.Api.Security;
using SolneNor.Utility;

namespace SolneNor.Models.V01
{
   public abstract class SimpleTransaction
   {
      /// <summary>
      /// Each getter is expression-bodied, so every read builds a fresh object: reading
      /// SimpleTransaction.Giro01 twice gives two unrelated instances, never a shared one.
      /// </summary>
      public static AccountTransferTransaction AccountTransfer => new AccountTransferTransaction();
      public static ForeignTransferTransaction ForeignTransfer => new ForeignTransferTransaction();
      public static SepaTransferTransaction SepaTransfer => new SepaTransferTransaction();
      public static EasyCvrTransaction EasyCvr => new EasyCvrTransaction();
      public static EasyCprTransaction EasyCpr => new EasyCprTransaction();
      public static Giro01Transaction Giro01 => new Giro01Transaction();
      public static Giro04Transaction Giro04 => new Giro04Transaction();
      public static Giro15Transaction Giro15 => new Giro15Transaction();
      public static Fi71Transaction Fi71 => new Fi71Transaction();
      public static Fi73Transaction Fi73 => new Fi73Transaction();
      public static Fi75Transaction Fi75 => new Fi75Transaction();

      /// <summary>
      /// Derived constructors run after this one, so a subclass that clears Currency (SEPA,
      /// foreign) overrides the DKK default and leaves the caller to set it.
      /// </summary>
      protected SimpleTransaction()
      {
         PaymentDate = DateTime.Today;
         Currency = "DKK";
      }

      public string PaymentId { get; set; }

      public int? Type { get; set; }

      public DateTime PaymentDate { get; set; }

      public double Amount { get; set; }

      public string Currency { get; set; }

      public string Text { get; set; }

      /// <summary>
      /// These base checks run first in every override through base.Validate(). Each failure throws
      /// ArgumentOutOfRangeException naming the property, so the first bad field stops validation.
      /// Amount must be strictly positive: 0.00 fails and 0.01 passes.
      /// </summary>
      public virtual void Validate()
      {
         if (PaymentId.IsNullOrEmpty()) throw new ArgumentOutOfRangeException(nameof(PaymentId), "PaymentId is invalid");
         if (Amount <= 0.00) throw new ArgumentOutOfRangeException(nameof(Amount), "Amount is invalid");
         if (Currency.IsNullOrEmpty()) throw new ArgumentOutOfRangeException(nameof(Currency), "Currency is invalid");
         // PaymentDate is compared with midnight today: today at any time of day passes and
         // yesterday fails. The constructor default of DateTime.Today passes as long as the day
         // has not changed.
         if (PaymentDate < DateTime.Today) throw new ArgumentOutOfRangeException(nameof(PaymentDate), "PaymentDate is invalid");
      }
   }

   /// <summary>
   /// This domestic transfer has no Validate override, so only the base checks apply. Its payment
   /// type is the Domestic code that AddAccountTransfer stamps.
   /// </summary>
   public class AccountTransferTransaction : SimpleTransaction
   {
      /// <summary>
      /// Creditor starts as an empty object, so the conversion never hands over a null creditor
      /// unless the caller assigns null.
      /// </summary>
      public AccountTransferTransaction()
      {
         Creditor = new PaymentRequestCreditor();
      }

      public PaymentUrgency Urgency { get; set; }
      public string BankRegistrationNumber { get; set; }
      public string Bic { get; set; }
      public string AccountNumber { get; set; }
      public string CreditorText { get; set; }
      public string[] CreditorMessage { get; set; }
      public string CreditorCurrency { get; set; }
      public PaymentRequestCreditor Creditor { get; set; }
      public PaymentRequestDebtor OnBehalfOf { get; set; }
      public PaymentCharges Charges { get; set; }

      /// <summary>
      /// The initializer first copies AccountNumber untouched into Account; the lines after it may
      /// replace that with a trimmed or combined form.
      /// </summary>
      public static implicit operator PaymentTransaction(AccountTransferTransaction accountTransfer)
      {
         var result = new PaymentTransaction
         {
            Type = accountTransfer.Type,
            PaymentId = accountTransfer.PaymentId,
            PaymentDate = accountTransfer.PaymentDate,
            Urgency = accountTransfer.Urgency,
            Bic = accountTransfer.Bic,
            Account = accountTransfer.AccountNumber,
            Amount = accountTransfer.Amount,
            Currency = accountTransfer.Currency,
            Text = accountTransfer.Text,
            CreditorText = accountTransfer.CreditorText,
            CreditorMessage = accountTransfer.CreditorMessage,
            CreditorCurrency = accountTransfer.CreditorCurrency,
            Creditor = accountTransfer.Creditor,
            Debtor = accountTransfer.OnBehalfOf,
            Charges = accountTransfer.Charges
         };

         // Both parts are trimmed before their lengths are measured, so " 1234 " counts as four
         // characters; a null stays null through ?.Trim().
         var bankRegistrationNumber = accountTransfer.BankRegistrationNumber?.Trim();
         var accountNumber = accountTransfer.AccountNumber?.Trim();
         // Without a registration number, the trimmed account number alone becomes the account,
         // dropping any surrounding spaces.
         if (bankRegistrationNumber == null)
         {
            result.Account = accountNumber;
            return result;
         }

         // A null account number makes the lifted comparison false. When both parts fit, the
         // account becomes the registration number left-padded with zeros to four characters,
         // followed by the account number left-padded with zeros to ten characters. For example,
         // registration "1234" and account "567890" give "12340000567890", and "123" gives
         // "01230000567890".
         if (accountNumber?.Length <= 10 && bankRegistrationNumber.Length >= 3 && bankRegistrationNumber.Length <= 4)
         {
            result.Account = bankRegistrationNumber.PadLeft(4, '0');
            result.Account += accountNumber.PadLeft(10, '0');
         }

         // Otherwise, Account keeps the untrimmed AccountNumber from the initializer and the
         // registration number is dropped. This happens when the registration number is not
         // three or four characters, or the account number is null or longer than ten.
         return result;
      }
   }

   public class SepaTransferTransaction : SimpleTransaction
   {
      /// <summary>
      /// This clears the base DKK default, so Currency must be set before Validate or the currency
      /// check throws.
      /// </summary>
      public SepaTransferTransaction()
      {
         Currency = null;
      }

      public PaymentRequestCreditor Creditor { get; set; }
      public string Bic { get; set; }
      public string Iban { get; set; }
      public string CreditorText { get; set; }
      public string[] CreditorMessage { get; set; }
      public PaymentRequestDebtor OnBehalfOf { get; set; }

      public override void Validate()
      {
         base.Validate();
         // Creditor?.Name yields null when Creditor is null, and null != false is true. So a
         // missing creditor throws, just as a name that fails IsNullOrEmpty does.
         if (Creditor?.Name.IsNullOrEmpty() != false) throw new ArgumentOutOfRangeException("Creditor.Name", "Creditor name is missing");
         if (!Iban.IsIban()) throw new ArgumentOutOfRangeException(nameof(Iban), "IBAN is invalid");
      }

      /// <summary>
      /// The type is fixed to SepaTransfer, the urgency to Normal and the charges to None, whatever
      /// the caller set; the IBAN becomes the account.
      /// </summary>
      public static implicit operator PaymentTransaction(SepaTransferTransaction sepaTransfer)
      {
         return new PaymentTransaction
         {
            Type = (int)PaymentType.SepaTransfer,
            PaymentId = sepaTransfer.PaymentId,
            PaymentDate = sepaTransfer.PaymentDate,
            Account = sepaTransfer.Iban,
            Urgency = PaymentUrgency.Normal,
            Charges = PaymentCharges.None,
            Amount = sepaTransfer.Amount,
            Currency = sepaTransfer.Currency,
            Text = sepaTransfer.Text,
            Bic = sepaTransfer.Bic,
            Creditor = sepaTransfer.Creditor,
            CreditorText = sepaTransfer.CreditorText,
            CreditorMessage = sepaTransfer.CreditorMessage,
            Debtor = sepaTransfer.OnBehalfOf
         };
      }
   }

   public class ForeignTransferTransaction : SimpleTransaction
   {
      /// <summary>
      /// The constructor presets the type and Shared charges and clears the base DKK default, so
      /// Currency must be filled in before Validate passes.
      /// </summary>
      public ForeignTransferTransaction()
      {
         Type = (int)PaymentType.ForeignTransfer;
         Currency = null;
         Charges = PaymentCharges.Shared;
      }

      public PaymentRequestCreditor Creditor { get; set; }
      public string Bic { get; set; }
      public string Account { get; set; }
      public string CreditorText { get; set; }
      public string[] CreditorMessage { get; set; }
      public string CreditorCurrency { get; set; }
      public PaymentCharges Charges { get; set; }
      public PaymentRequestDebtor OnBehalfOf { get; set; }

      public override void Validate()
      {
         base.Validate();
         if (Creditor?.Name.IsNullOrEmpty() != false) throw new ArgumentOutOfRangeException("Creditor.Name", "Creditor name is missing");
         if (!Bic.IsBic()) throw new ArgumentOutOfRangeException(nameof(Bic), "BIC is invalid");
         if (Account.IsNullOrEmpty()) throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
         // Charges may be any value except None; the constructor's Shared satisfies this.
         if (Charges == PaymentCharges.None) throw new ArgumentOutOfRangeException(nameof(Charges), "Charges is invalid");
      }

      /// <summary>
      /// Type and Normal urgency are fixed here again, so a Type changed after construction never
      /// reaches the payment.
      /// </summary>
      public static implicit operator PaymentTransaction(ForeignTransferTransaction foreignTransfer)
      {
         return new PaymentTransaction
         {
            Type = (int)PaymentType.ForeignTransfer,
            PaymentId = foreignTransfer.PaymentId,
            PaymentDate = foreignTransfer.PaymentDate,
            Account = foreignTransfer.Account,
            Bic = foreignTransfer.Bic,
            Urgency = PaymentUrgency.Normal,
            Charges = foreignTransfer.Charges,
            Amount = foreignTransfer.Amount,
            Currency = foreignTransfer.Currency,
            Text = foreignTransfer.Text,
            Creditor = foreignTransfer.Creditor,
            CreditorText = foreignTransfer.CreditorText,
            CreditorMessage = foreignTransfer.CreditorMessage,
            CreditorCurrency = foreignTransfer.CreditorCurrency,
            Debtor = foreignTransfer.OnBehalfOf
         };
      }
   }

   /// <summary>
   /// Base for transfers addressed by a registry number plus a recipient name; each subclass adds
   /// the number and its check.
   /// </summary>
   public abstract class EasyTransaction : SimpleTransaction
   {
      public PaymentUrgency Urgency { get; set; }
      public string Name { get; set; }
      public string CreditorText { get; set; }
      public string[] CreditorMessage { get; set; }
      public PaymentRequestDebtor OnBehalfOf { get; set; }

      public override void Validate()
      {
         base.Validate();
         if (Name.IsNullOrEmpty()) throw new ArgumentOutOfRangeException(nameof(Name), "Name is invalid");
      }
   }

   public class EasyCvrTransaction : EasyTransaction
   {
      public string Cvr { get; set; }

      public override void Validate()
      {
         base.Validate();
         if (!Cvr.IsCvr()) throw new ArgumentOutOfRangeException(nameof(Cvr), "Cvr is invalid");
      }

      /// <summary>
      /// The CVR number becomes the account, and a new creditor is built carrying only Name;
      /// Charges and Bic are not set.
      /// </summary>
      public static implicit operator PaymentTransaction(EasyCvrTransaction easyTransfer)
      {
         return new PaymentTransaction
         {
            Type = (int)PaymentType.Easy,
            PaymentId = easyTransfer.PaymentId,
            PaymentDate = easyTransfer.PaymentDate,
            Account = easyTransfer.Cvr,
            Urgency = easyTransfer.Urgency,
            Amount = easyTransfer.Amount,
            Currency = easyTransfer.Currency,
            Text = easyTransfer.Text,
            Creditor = new PaymentRequestCreditor
            {
               Name = easyTransfer.Name
            },
            CreditorText = easyTransfer.CreditorText,
            CreditorMessage = easyTransfer.CreditorMessage,
            Debtor = easyTransfer.OnBehalfOf
         };
      }
   }

   public class EasyCprTransaction : EasyTransaction
   {
      public string Cpr { get; set; }

      public override void Validate()
      {
         base.Validate();
         if (!Cpr.IsCpr()) throw new ArgumentOutOfRangeException(nameof(Cpr), "Cpr is invalid");
      }

      /// <summary>
      /// Same mapping as the CVR variant, with the CPR number as the account.
      /// </summary>
      public static implicit operator PaymentTransaction(EasyCprTransaction easyTransfer)
      {
         return new PaymentTransaction
         {
            Type = (int)PaymentType.Easy,
            PaymentId = easyTransfer.PaymentId,
            PaymentDate = easyTransfer.PaymentDate,
            Account = easyTransfer.Cpr,
            Urgency = easyTransfer.Urgency,
            Amount = easyTransfer.Amount,
            Currency = easyTransfer.Currency,
            Text = easyTransfer.Text,
            Creditor = new PaymentRequestCreditor
            {
               Name = easyTransfer.Name
            },
            CreditorText = easyTransfer.CreditorText,
            CreditorMessage = easyTransfer.CreditorMessage,
            Debtor = easyTransfer.OnBehalfOf
         };
      }
   }

   /// <summary>
   /// This and the slip kinds below carry over the Type their Add helper stamps, but set no Urgency
   /// or Charges in their conversion; their kind also travels in the encoded account string.
   /// </summary>
   public class Giro01Transaction : SimpleTransaction
   {
      public string Account { get; set; }
      public string CreditorText { get; set; }
      public string[] CreditorMessage { get; set; }
      public PaymentRequestDebtor OnBehalfOf { get; set; }

      public override void Validate()
      {
         base.Validate();
         // Account must be non-null and every character must satisfy char.IsNumber; an empty
         // string passes, because All is true on an empty sequence.
         if (Account == null || !Account.All(char.IsNumber))
            throw new ArgumentOutOfRangeException("account", "Account is invalid");
      }

      /// <summary>
      /// The slip is encoded with its kind code and an empty reference field: account "12345678"
      /// gives "+01&lt;+12345678&lt;".
      /// </summary>
      public static implicit operator PaymentTransaction(Giro01Transaction giroTransaction)
      {
         return new PaymentTransaction
         {
            Type = giroTransaction.Type,
            PaymentId = giroTransaction.PaymentId,
            PaymentDate = giroTransaction.PaymentDate,
            Account = $"+01<+{giroTransaction.Account}<",
            Amount = giroTransaction.Amount,
            Currency = giroTransaction.Currency,
            Text = giroTransaction.Text,
            CreditorText = giroTransaction.CreditorText,
            CreditorMessage = giroTransaction.CreditorMessage,
            Debtor = giroTransaction.OnBehalfOf
         };
      }
   }

   public class Giro04Transaction : SimpleTransaction
   {
      public string Reference { get; set; }
      public string Account { get; set; }
      public string CreditorText { get; set; }
      public string[] CreditorMessage { get; set; }

      public override void Validate()
      {
         base.Validate();
         if (Account == null || !Account.All(char.IsNumber))
            throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
         // Reference is optional here: null skips the check, and an empty or all-digit value
         // passes.
         if (Reference != null && !Reference.All(char.IsNumber))
            throw new ArgumentOutOfRangeException(nameof(Reference), "Reference is invalid");
      }

      /// <summary>
      /// The reference sits between "&lt;" and "+". Reference "123" and account "456" give
      /// "+04&lt;123+456&lt;", and a null reference gives "+04&lt;+456&lt;". This kind passes no
      /// debtor.
      /// </summary>
      public static implicit operator PaymentTransaction(Giro04Transaction giroTransaction)
      {
         return new PaymentTransaction
         {
            Type = giroTransaction.Type,
            PaymentId = giroTransaction.PaymentId,
            PaymentDate = giroTransaction.PaymentDate,
            Account = $"+04<{giroTransaction.Reference}+{giroTransaction.Account}<",
            Amount = giroTransaction.Amount,
            Currency = giroTransaction.Currency,
            Text = giroTransaction.Text,
            CreditorText = giroTransaction.CreditorText,
            CreditorMessage = giroTransaction.CreditorMessage
         };
      }
   }

   public class Giro15Transaction : SimpleTransaction
   {
      public string Reference { get; set; }
      public string Account { get; set; }

      public override void Validate()
      {
         base.Validate();
         if (Account == null || !Account.All(char.IsNumber))
            throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
         if (Reference != null && !Reference.All(char.IsNumber))
            throw new ArgumentOutOfRangeException(nameof(Reference), "Reference is invalid");
      }

      /// <summary>
      /// This conversion carries only the shared fields and the encoded account; no creditor text,
      /// message or debtor is passed on.
      /// </summary>
      public static implicit operator PaymentTransaction(Giro15Transaction giroTransaction)
      {
         return new PaymentTransaction
         {
            Type = giroTransaction.Type,
            PaymentId = giroTransaction.PaymentId,
            PaymentDate = giroTransaction.PaymentDate,
            Account = $"+15<{giroTransaction.Reference}+{giroTransaction.Account}<",
            Amount = giroTransaction.Amount,
            Currency = giroTransaction.Currency,
            Text = giroTransaction.Text
         };
      }
   }

   public class Fi71Transaction : SimpleTransaction
   {
      public string Reference { get; set; }
      public string Account { get; set; }

      public override void Validate()
      {
         base.Validate();
         if (Account == null || !Account.All(char.IsNumber))
            throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
         // Unlike the other kinds with a reference, the reference is required here, so null
         // throws.
         if (Reference == null || !Reference.All(char.IsNumber))
            throw new ArgumentOutOfRangeException(nameof(Reference), "Reference is invalid");
      }

      /// <summary>
      /// Reference "12" and account "34" give "+71&lt;12+34&lt;".
      /// </summary>
      public static implicit operator PaymentTransaction(Fi71Transaction fiTransaction)
      {
         return new PaymentTransaction
         {
            Type = fiTransaction.Type,
            PaymentId = fiTransaction.PaymentId,
            PaymentDate = fiTransaction.PaymentDate,
            Account = $"+71<{fiTransaction.Reference}+{fiTransaction.Account}<",
            Amount = fiTransaction.Amount,
            Currency = fiTransaction.Currency,
            Text = fiTransaction.Text
         };
      }
   }

   public class Fi73Transaction : SimpleTransaction
   {
      public string Account { get; set; }
      public PaymentRequestCreditor Creditor { get; set; }
      public string CreditorText { get; set; }
      public string[] CreditorMessage { get; set; }
      public PaymentRequestDebtor OnBehalfOf { get; set; }

      public override void Validate()
      {
         base.Validate();
         if (Account == null || !Account.All(char.IsNumber))
            throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
      }

      /// <summary>
      /// As with code 01, the reference field stays empty; this kind also passes the creditor, its
      /// texts and the debtor.
      /// </summary>
      public static implicit operator PaymentTransaction(Fi73Transaction fiTransaction)
      {
         return new PaymentTransaction
         {
            Type = fiTransaction.Type,
            PaymentId = fiTransaction.PaymentId,
            PaymentDate = fiTransaction.PaymentDate,
            Account = $"+73<+{fiTransaction.Account}<",
            Amount = fiTransaction.Amount,
            Currency = fiTransaction.Currency,
            Text = fiTransaction.Text,
            Creditor = fiTransaction.Creditor,
            CreditorText = fiTransaction.CreditorText,
            CreditorMessage = fiTransaction.CreditorMessage,
            Debtor = fiTransaction.OnBehalfOf
         };
      }
   }

   public class Fi75Transaction : SimpleTransaction
   {
      public string Reference { get; set; }
      public string Account { get; set; }
      public string[] CreditorMessage { get; set; }

      public override void Validate()
      {
         base.Validate();
         if (Account == null || !Account.All(char.IsNumber))
            throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
         if (Reference != null && !Reference.All(char.IsNumber))
            throw new ArgumentOutOfRangeException(nameof(Reference), "Reference is invalid");
      }

      /// <summary>
      /// This conversion passes the creditor message but no creditor text or creditor object.
      /// </summary>
      public static implicit operator PaymentTransaction(Fi75Transaction fiTransaction)
      {
         return new PaymentTransaction
         {
            Type = fiTransaction.Type,
            PaymentId = fiTransaction.PaymentId,
            PaymentDate = fiTransaction.PaymentDate,
            Account = $"+75<{fiTransaction.Reference}+{fiTransaction.Account}<",
            Amount = fiTransaction.Amount,
            Currency = fiTransaction.Currency,
            Text = fiTransaction.Text,
            CreditorMessage = fiTransaction.CreditorMessage
         };
      }
   }
}

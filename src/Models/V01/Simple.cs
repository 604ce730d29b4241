using System;
using System.Linq;
using SolneNor.Api.Security;
using SolneNor.Utility;

// ReSharper disable CheckNamespace

namespace SolneNor.Models.V01
{
  /// <summary>
  /// SimpleTransaction - super class for simple payment transactions e.g. transfers
  /// </summary>
  public abstract class SimpleTransaction
  {
    /// <summary>
    /// Simple Transaction Builder operation
    /// </summary>
    public static AccountTransferTransaction AccountTransfer => new AccountTransferTransaction();

    /// <summary>
    /// Simple Transaction Builder operation
    /// </summary>
    public static ForeignTransferTransaction ForeignTransfer => new ForeignTransferTransaction();

    /// <summary>
    /// Simple Transaction Builder operation
    /// </summary>
    public static SepaTransferTransaction SepaTransfer => new SepaTransferTransaction();

    /// <summary>
    /// Easy CVR transaction builder operation
    /// </summary>
    public static EasyCvrTransaction EasyCvr => new EasyCvrTransaction();
    
    /// <summary>
    /// Easy CPR transaction builder operation
    /// </summary>
    public static EasyCprTransaction EasyCpr => new EasyCprTransaction();

    /// <summary>
    /// Giro transaction builder operation
    /// </summary>
    public static Giro01Transaction Giro01 => new Giro01Transaction();

    /// <summary>
    /// Giro transaction builder operation
    /// </summary>
    public static Giro04Transaction Giro04 => new Giro04Transaction();

    /// <summary>
    /// Giro transaction builder operation
    /// </summary>
    public static Giro15Transaction Giro15 => new Giro15Transaction();

    /// <summary>
    /// FI transaction builder operation
    /// </summary>
    public static Fi71Transaction Fi71 => new Fi71Transaction();

    /// <summary>
    /// FI transaction builder operation
    /// </summary>
    public static Fi73Transaction Fi73 => new Fi73Transaction();

    /// <summary>
    /// FI transaction builder operation
    /// </summary>
    public static Fi75Transaction Fi75 => new Fi75Transaction();

    /// <summary>
    /// Simple Transaction
    /// </summary>
    protected SimpleTransaction()
    {
      // Defaults apply to every builder: today's date passes the PaymentDate check in Validate,
      // and "DKK" is used unless a subclass clears it or the caller sets another currency.
      PaymentDate = DateTime.Today;
      Currency = "DKK";
    }

    /// <summary>
    /// Optional - The unique payment transaction Id from the Debtors side. 
    /// The payment Id can be up to 30 characters. 
    /// Only the characters A-Z, a-z, 0-9 and / , - ? : ( ) . , ’ + space may be used.
    /// An invalid character will return an error. A lack of a PaymentId can be complemented by
    /// a unique EndToEndId
    /// </summary>
    public string PaymentId { get; set; }

    /// <summary> 
    /// Optional - Transaction type:<DL>
    /// <DT>1</DT><DD>EasyAccount</DD>
    /// <DT>10</DT><DD>SEPA</DD>
    /// <DT>11</DT><DD>Domestic and foreign payment</DD>
    /// </DL>
    /// Default: specified by tree type, i.e.<BR/>
    /// GiroType=1, GiroType=4, GiroType=15,FIType=71, FIType=73, FIType=75
    /// All other must be stated
    /// </summary>
    public int? Type { get; set; }

    /// <summary> 
    /// Optional - Date in which the bank should make the payment.
    /// Default: Same day
    /// </summary>
    public DateTime PaymentDate { get; set; }
    
    /// <summary>
    /// Mandatory - Payment Amount
    /// </summary>
    public double Amount { get; set; }
    
    /// <summary> 
    /// Optional - Currency. Default is Source Account Currency
    /// </summary>
    public string Currency { get; set; }

    /// <summary> 
    /// Optional - Text that the debtor may attach to their posting
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public virtual void Validate()
    {
      // Validate is not called by the implicit conversions, so a transaction converted without
      // calling Validate first reaches PaymentTransaction unchecked.
      if (PaymentId.IsNullOrEmpty())
      {
        throw new ArgumentOutOfRangeException(nameof(PaymentId), "PaymentId is invalid");
      }
      // Zero and negative amounts are rejected; Amount is a double, so any positive value passes,
      // however small.
      if (Amount <= 0)
      {
        throw new ArgumentOutOfRangeException(nameof(Amount), "Amount is invalid");
      }
      if (Currency.IsNullOrEmpty())
      {
        throw new ArgumentOutOfRangeException(nameof(Currency), "Currency is invalid");
      }
      // Compared with DateTime.Today, so a payment date earlier today still passes while any
      // earlier day fails.
      if (PaymentDate < DateTime.Today)
      {
        throw new ArgumentOutOfRangeException(nameof(PaymentDate), "PaymentDate is invalid");
      }
    }
  }

  /// <summary>
  /// Account Transfer Transaction
  /// </summary>
  public class AccountTransferTransaction : SimpleTransaction
  {
    /// <summary>
    /// Account Transfer Transaction
    /// </summary>
    public AccountTransferTransaction()
    {
      Creditor = new PaymentRequestCreditor();
    }

    /// <summary> Optional - The urgency of the payment, which is used to determine which IC the payment is routed through, and
    /// the latest time for initiation. If not specified, payment today will be on a per bank basis.
    /// </summary>
    public PaymentUrgency Urgency { get; set; }
    /// <summary>
    /// Destination bank registration number (interbank code). Normally four digits, sometimes 3.
    /// </summary>
    public string BankRegistrationNumber { get; set; }

    /// <summary>
    /// Optional - The targeted clearing system in the beneficiaries bank.
    /// </summary>
    public string Bic { get; set; }

    /// <summary>
    /// Destination account number - e.g. 0123456789
    /// </summary>
    public string AccountNumber { get; set; }

    /// <summary> 
    /// Optional - Text that is forwarded to the Creditor via the Debtor Bank and Creditor Bank
    /// </summary>
    public string CreditorText { get; set; }

    /// <summary> 
    /// Optional - Zero or more texts sent from the Debtor to the Creditor via the Debtor Bank and
    /// Creditor Bank
    /// </summary>
    public string[] CreditorMessage { get; set; }

    /// <summary>
    /// Creditor currency
    /// </summary> 
    public string CreditorCurrency { get; set; }

    /// <summary>
    /// Payment creditor
    /// </summary>
    public PaymentRequestCreditor Creditor { get; set; }

    /// <summary> 
    /// Optional - Payment debitor
    /// </summary>
    public PaymentRequestDebtor OnBehalfOf { get; set; }

    /// <summary>
    /// Payment charges
    /// </summary>
    public PaymentCharges Charges { get; set; }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="accountTransfer"></param>
    public static implicit operator PaymentTransaction(AccountTransferTransaction accountTransfer) {

      // Type is copied unchanged; AddAccountTransfer stamps code 1.
      // Account is filled here first and may be replaced by the
      // registration-number logic below.
      var result = new PaymentTransaction {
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
        Charges = accountTransfer.Charges,

      };

      // A registration number that is null keeps the account number as given, only trimmed; one
      // that is present but not three or four characters, or an account number longer than ten,
      // leaves Account as the untrimmed AccountNumber set in the initializer above.
      var registrationNumber = accountTransfer.BankRegistrationNumber?.Trim();
      var accountNumber = accountTransfer.AccountNumber?.Trim();

      if (registrationNumber == null) {
        result.Account = accountNumber;
      }
      else if (accountNumber?.Length <= 10 && registrationNumber.Length >= 3 && registrationNumber.Length <= 4) {
        // PadLeft(4) makes a three-digit registration number four; the account part is
        // zero-padded to exactly ten characters.
        result.Account = registrationNumber?.PadLeft(4, '0');
        result.Account += accountNumber?.PadLeft(10, '0');
      }

      return result;
    }
  }

  /// <summary>
  /// SEPA Transfer Transaction
  /// </summary>
  public class SepaTransferTransaction : SimpleTransaction
  {
    /// <summary>
    /// SEPA Transfer Transaction
    /// </summary>
    public SepaTransferTransaction()
    {
      // Currency is cleared, so Validate rejects a SEPA transfer until the caller sets a currency
      // explicitly.
      Currency = null;
    }

    /// <summary> 
    /// Optional - Payment creditor
    /// </summary>
    public PaymentRequestCreditor Creditor { get; set; }
    
    /// <summary>
    /// Optional - The targeted clearing system in the beneficiaries bank.
    /// </summary>
    public string Bic { get; set; }

    /// <summary>
    /// Recipient International Bank Account Number
    /// </summary>
    public string Iban { get; set; }

    /// <summary> 
    /// Optional - Text that is forwarded to the Creditor via the Debtor Bank and Creditor Bank
    /// </summary>
    public string CreditorText { get; set; }
   
    /// <summary> 
    /// Optional - Zero or more texts sent from the Debtor to the Creditor via the Debtor Bank and
    /// Creditor Bank
    /// </summary>
    public string[] CreditorMessage { get; set; }

    /// <summary> 
    /// Optional - Payment debitor
    /// </summary>
    public PaymentRequestDebtor OnBehalfOf { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      // A null Creditor and a null or empty name both fail, because the null-conditional yields
      // null and the coalesce turns it into true.
      if (Creditor?.Name.IsNullOrEmpty() ?? true)
      {
        throw new ArgumentOutOfRangeException("Creditor.Name", "Creditor name is missing");
      }
      // IBAN format is checked before conversion, because the IBAN is sent unchanged as the
      // Account of the payment.
      if (!Iban.IsIban())
      {
        throw new ArgumentOutOfRangeException(nameof(Iban), "IBAN is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="sepaTransfer"></param>
    public static implicit operator PaymentTransaction(SepaTransferTransaction sepaTransfer)
    {
      // Type 10, Normal urgency and no charges are fixed here regardless of what the caller set on
      // the base properties.
      return new PaymentTransaction
      {
        Type = (int)PaymentType.Sepa,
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

  /// <summary>
  /// Foreign transfer transaction
  /// </summary>
  public class ForeignTransferTransaction : SimpleTransaction
  {
    /// <summary>
    /// Foreign transfer transaction
    /// </summary>
    public ForeignTransferTransaction()
    {
      // Type is preset to 11 and Charges to Shared, so the Charges check in Validate only fails if
      // the caller resets Charges to its zero value.
      Type = (int)PaymentType.Foreign;
      // Currency is cleared as for SEPA, so an explicit currency is required to pass Validate.
      Currency = null;
      Charges = PaymentCharges.Shared;
    }

    /// <summary> 
    /// Optional - Payment creditor
    /// </summary>
    public PaymentRequestCreditor Creditor { get; set; }
    
    /// <summary>
    /// Mandatory - The targeted clearing system in the beneficiaries bank.
    /// </summary>
    public string Bic { get; set; }

    /// <summary>
    /// Recipient account number
    /// </summary>
    public string Account { get; set; }

    /// <summary> 
    /// Optional - Text that is forwarded to the Creditor via the Debtor Bank and Creditor Bank
    /// </summary>
    public string CreditorText { get; set; }
    
    /// <summary> 
    /// Optional - Zero or more texts sent from the Debtor to the Creditor via the Debtor Bank and
    /// Creditor Bank
    /// </summary>
    public string[] CreditorMessage { get; set; }

    /// <summary> 
    /// Optional - Creditor Currency
    /// </summary>
    public string CreditorCurrency { get; set; }

    /// <summary>
    /// Payment charges
    /// </summary>
    public PaymentCharges Charges { get; set; }

    /// <summary> 
    /// Optional - Payment debitor
    /// </summary>
    public PaymentRequestDebtor OnBehalfOf { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      if (Creditor?.Name.IsNullOrEmpty() ?? true)
      {
        throw new ArgumentOutOfRangeException("Creditor.Name", "Creditor name is missing");
      }
      if (!Bic.IsBic())
      {
        throw new ArgumentOutOfRangeException(nameof(Bic), "BIC is invalid");
      }
      if (Account.IsNullOrEmpty())
      {
        throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
      }
      // Zero is the enum's default value, so this rejects a Charges value that was cleared or
      // never set.
      if (Charges == 0)
      {
        throw new ArgumentOutOfRangeException(nameof(Charges), "Charges is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="foreignTransfer"></param>
    public static implicit operator PaymentTransaction(ForeignTransferTransaction foreignTransfer)
    {
      // Type is always written as 11 here, even if the caller changed Type on the builder.
      return new PaymentTransaction
      {
        Type = (int)PaymentType.Foreign,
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
  /// Easy transaction - virtual account transfer
  /// </summary>
  public abstract class EasyTransaction : SimpleTransaction
  {
    /// <summary> 
    /// Optional - The urgency of the payment. Default is Normal.
    /// </summary>
    public PaymentUrgency Urgency { get; set; }

    /// <summary> 
    /// Mandatory - The name of the creditor.
    /// </summary>
    public string Name { get; set; }
    
    /// <summary> 
    /// Optional - Text that is forwarded to the Creditor via the Debtor Bank and Creditor Bank
    /// </summary>
    public string CreditorText { get; set; }
    
    /// <summary> 
    /// Optional - Zero or more texts sent from the Debtor to the Creditor via the Debtor Bank and
    /// Creditor Bank
    /// </summary>
    public string[] CreditorMessage { get; set; }

    /// <summary> 
    /// Optional - Payment debitor
    /// </summary>
    public PaymentRequestDebtor OnBehalfOf { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      // Name is checked here once for both CVR and CPR variants, since the conversions build the
      // creditor from it alone.
      base.Validate();
      if (Name.IsNullOrEmpty())
      {
        throw new ArgumentOutOfRangeException(nameof(Name), "Name is invalid");
      }
    }
  }

  /// <summary>
  /// Easy CVR transaction
  /// </summary>
  public class EasyCvrTransaction : EasyTransaction
  {
    /// <summary> 
    /// Mandatory - Company CVR number. 
    /// </summary>
    public string Cvr { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      // The CVR is sent as the Account of the payment, so its format must be checked before
      // conversion.
      if (!Cvr.IsCvr())
      {
        throw new ArgumentOutOfRangeException(nameof(Cvr), "Cvr is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="easyTransfer"></param>
    public static implicit operator PaymentTransaction(EasyCvrTransaction easyTransfer)
    {
      // Type 2 is written for both CVR and CPR transfers; only the Account value tells them apart.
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
        Creditor = new PaymentRequestCreditor { Name = easyTransfer.Name },
        CreditorText = easyTransfer.CreditorText,
        CreditorMessage = easyTransfer.CreditorMessage,
        Debtor = easyTransfer.OnBehalfOf
      };
    }

  }

  /// <summary>
  /// Easy CPR transaction
  /// </summary>
  public class EasyCprTransaction : EasyTransaction
  {
    /// <summary>
    /// Optional - Person CPR number. 
    /// </summary>
    public string Cpr { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      // The CPR number is sent as the Account, so it must pass this check before conversion.
      if (!Cpr.IsCpr())
      {
        throw new ArgumentOutOfRangeException(nameof(Cpr), "Cpr is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="easyTransfer"></param>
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
        Creditor = new PaymentRequestCreditor { Name = easyTransfer.Name },
        CreditorText = easyTransfer.CreditorText,
        CreditorMessage = easyTransfer.CreditorMessage,
        Debtor = easyTransfer.OnBehalfOf
      };
    }
  }

  /// <summary>
  /// Giro 01 Transaction
  /// </summary>
  public class Giro01Transaction : SimpleTransaction
  {
    /// <summary> 
    /// Optional - Recipient giro account
    /// </summary>
    public string Account { get; set; }

    /// <summary> 
    /// Optional - Text that is forwarded to the Creditor via the Debtor Bank and Creditor Bank
    /// </summary>
    public string CreditorText { get; set; }
    
    /// <summary> 
    /// Optional - Zero or more texts sent from the Debtor to the Creditor via the Debtor Bank and
    /// Creditor Bank
    /// </summary>
    public string[] CreditorMessage { get; set; }

    /// <summary> 
    /// Optional - Payment debitor
    /// </summary>
    public PaymentRequestDebtor OnBehalfOf { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      // char.IsNumber also accepts Unicode digits and numeric characters beyond ASCII 0-9; an
      // empty string passes because All is true for an empty sequence.
      if ((Account == null) || !Account.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException("account", "Account is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="giroTransaction"></param>
    public static implicit operator PaymentTransaction(Giro01Transaction giroTransaction)
    {
      // The giro account is wrapped in the form "+01<+account<" with no reference. Example:
      // account "12345678" gives "+01<+12345678<". Type is the code the Add helper stamped.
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

  /// <summary>
  /// Giro 04 Transaction
  /// </summary>
  public class Giro04Transaction : SimpleTransaction
  {
    /// <summary>
    /// Mandatory if type==4
    /// </summary>
    public string Reference { get; set; }

    /// <summary> 
    /// Optional - Recipient giro account
    /// </summary>
    public string Account { get; set; }

    /// <summary> 
    /// Optional - Text that is forwarded to the Creditor via the Debtor Bank and Creditor Bank
    /// </summary>
    public string CreditorText { get; set; }

    /// <summary> 
    /// Optional - Zero or more texts sent from the Debtor to the Creditor via the Debtor Bank and
    /// Creditor Bank
    /// </summary>
    public string[] CreditorMessage { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      if ((Account == null) || !Account.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
      }
      // Reference may be null, in which case it is left out and the account becomes
      // "+04<+account<".
      if ((Reference != null) && !Reference.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException(nameof(Reference), "Reference is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="giroTransaction"></param>
    public static implicit operator PaymentTransaction(Giro04Transaction giroTransaction)
    {
      // Example: reference "123" and account "4567" give "+04<123+4567<". OnBehalfOf is not part
      // of this builder.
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

  /// <summary>
  /// Giro 15 Transaction
  /// </summary>
  public class Giro15Transaction : SimpleTransaction
  {
    /// <summary>
    /// Mandatory if type==15
    /// </summary>
    public string Reference { get; set; }

    /// <summary> 
    /// Optional - Recipient giro account
    /// </summary>
    public string Account { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      if ((Account == null) || !Account.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
      }
      if ((Reference != null) && !Reference.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException(nameof(Reference), "Reference is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="giroTransaction"></param>
    public static implicit operator PaymentTransaction(Giro15Transaction giroTransaction)
    {
      // Example: reference "99" and account "12" give "+15<99+12<". Only the base fields and the
      // code line (and the type the Add helper stamped) are carried over.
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

  /// <summary>
  /// FI71 Transaction
  /// </summary>
  public class Fi71Transaction : SimpleTransaction
  {
    /// <summary> 
    /// GI recipient account identifier
    /// </summary>
    public string Reference { get; set; }

    /// <summary> 
    /// Optional - Recipient giro account
    /// </summary>
    public string Account { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      if ((Account == null) || !Account.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
      }
      // Unlike Giro04, Giro15 and Fi75, a reference is mandatory here, but an empty string still
      // passes.
      if ((Reference == null) || !Reference.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException(nameof(Reference), "Reference is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="fiTransaction"></param>
    public static implicit operator PaymentTransaction(Fi71Transaction fiTransaction)
    {
      // Example: reference "1234" and account "5678" give "+71<1234+5678<".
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

  /// <summary>
  /// FI73 Transaction
  /// </summary>
  public class Fi73Transaction : SimpleTransaction
  {
    /// <summary> 
    /// Optional - Recipient giro account
    /// </summary>
    public string Account { get; set; }

    /// <summary> 
    /// Optional - Payment creditor
    /// </summary>
    public PaymentRequestCreditor Creditor { get; set; }

    /// <summary> 
    /// Optional - Text that is forwarded to the Creditor via the Debtor Bank and Creditor Bank
    /// </summary>
    public string CreditorText { get; set; }
    
    /// <summary> 
    /// Optional - Zero or more texts sent from the Debtor to the Creditor via the Debtor Bank and
    /// Creditor Bank
    /// </summary>
    public string[] CreditorMessage { get; set; }

    /// <summary> 
    /// Optional - Payment debitor
    /// </summary>
    public PaymentRequestDebtor OnBehalfOf { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      if ((Account == null) || !Account.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="fiTransaction"></param>
    public static implicit operator PaymentTransaction(Fi73Transaction fiTransaction)
    {
      // FI 73 carries no reference, so the code line has an empty reference part: "+73<+account<".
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

  /// <summary>
  /// Fi75Transaction
  /// </summary>
  public class Fi75Transaction : SimpleTransaction
  {
    /// <summary> 
    /// IB account reference
    /// </summary>
    public string Reference { get; set; }

    /// <summary> 
    /// Recipient international bank account
    /// </summary>
    public string Account { get; set; }

    /// <summary> 
    /// Optional - Zero or more texts sent from the Debtor to the Creditor via the Debtor Bank and
    /// Creditor Bank
    /// </summary>
    public string[] CreditorMessage { get; set; }

    /// <summary>
    /// Validate basic simple transaction parameters
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      if ((Account == null) || !Account.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException(nameof(Account), "Account is invalid");
      }
      // Reference is optional; when null the code line becomes "+75<+account<".
      if ((Reference != null) && !Reference.All(char.IsNumber))
      {
        throw new ArgumentOutOfRangeException(nameof(Reference), "Reference is invalid");
      }
    }

    /// <summary>
    /// Convert a SimpleTransaction to a PaymentTransaction automatically
    /// </summary>
    /// <param name="fiTransaction"></param>
    public static implicit operator PaymentTransaction(Fi75Transaction fiTransaction)
    {
      // Example: reference "11" and account "22" give "+75<11+22<".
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

/*
 * Builds payment requests: PaymentRequest holds the request id, the transactions and the handling
 * options, and the PaymentRequestExtension helpers append typed transactions to it. Each typed Add
 * method checks the account where that kind needs it, stamps a fixed Type code, runs the
 * transaction's own Validate, and then hands the object to Join, which copies the array with the
 * new item on the end. PaymentTransactionExtensions fill creditor or debtor identities on a
 * transaction, replacing any that were there. A request grows by one transaction per successful
 * call, in call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SolneNor.Utility;

namespace SolneNor.Models.V01;

/// <summary>
/// Request sent to create one or more payments
/// </summary>
[DataContract(Name = "paymentRequest", Namespace = "http://solnenor.dk/payments/v01")]
public class PaymentRequest
{
    /// <summary>
    /// RequestId and Transactions are virtual, so a derived request can override them. Join reads
    /// and assigns Transactions through the property, so an override changes how appends are
    /// stored.
    /// </summary>
    [DataMember(Name = "requestId")]
    public virtual string RequestId { get; set; }

    /// <summary>
    /// list of payments to create
    /// </summary>
    [DataMember(Name = "transactions")]
    public virtual PaymentTransaction[] Transactions { get; set; }

    /// <summary>
    /// None of the helpers create Options, so a caller sets it. A new PaymentRequestOptions starts
    /// with its constructor defaults.
    /// </summary>
    [DataMember(Name = "options")]
    public PaymentRequestOptions Options { get; set; }
}

/// <summary>
/// Every Add method returns the transaction it was given, so the caller can keep filling it. When
/// request is null it returns null instead. If the account check or Validate throws, Join is never
/// reached and Transactions stays unchanged.
/// </summary>
public static class PaymentRequestExtension
{
    private static DateTime ValidateDate(DateTime? date)
    {
        var result = date ?? DateTime.Today;
        if (result < DateTime.Today)
            throw new ArgumentOutOfRangeException("date", "Date cannot be before today");
        return result;
    }

    private static double ValidateAmount(double amount)
    {
        if (amount <= 0)
            throw new ArgumentOutOfRangeException("amount", "Amount must be a positive amount");
        return Math.Round(amount, 2);
    }

    /// <summary>
    /// The three account checks share one shape. Each asks AccountValidator and throws
    /// ArgumentOutOfRangeException naming "account" when the answer is no. Otherwise it returns the
    /// account unchanged.
    /// </summary>
    private static string ValidateOcrAccount(string account)
    {
        if (!AccountValidator.ValidateOcr(account))
            throw new ArgumentOutOfRangeException("account", "Account cannot be read as OCR");
        return account;
    }

    private static string ValidateCprAccount(string account)
    {
        if (!AccountValidator.ValidateCpr(account))
            throw new ArgumentOutOfRangeException("account", "Account not a valid CPR number");
        return account;
    }

    private static string ValidateCvrAccount(string account)
    {
        if (!AccountValidator.ValidateCvr(account))
            throw new ArgumentOutOfRangeException("account", "Account not a valid CVR number");
        return account;
    }

    public static PaymentTransaction AddAccountTransfer(this PaymentRequest request, AccountTransferTransaction transaction)
    {
        transaction.Type = (int)PaymentType.Domestic;
        transaction.Validate();
        return request?.Join(transaction);
    }

    public static PaymentTransaction AddSepaTransfer(this PaymentRequest request, SepaTransferTransaction transaction)
    {
        // Type is set before Validate, so validation sees code 10; any Type the caller set is
        // overwritten.
        transaction.Type = (int)PaymentType.Sepa;
        transaction.Validate();
        return request?.Join(transaction);
    }

    public static PaymentTransaction AddForeignTransfer(this PaymentRequest request, ForeignTransferTransaction transaction)
    {
        // Only a Charges value of None is changed, to Shared; any other value the caller chose is
        // kept. Type 11 is then stamped before Validate runs.
        if (transaction.Charges == PaymentCharges.None) transaction.Charges = PaymentCharges.Shared;
        transaction.Type = (int)PaymentType.Foreign;
        transaction.Validate();
        return request?.Join(transaction);
    }


    public static PaymentTransaction AddEasyTransfer(this PaymentRequest request, EasyCprTransaction transaction)
    {
        // The cast exposes the PaymentTransaction view so Account can be checked. The check runs
        // before the request null test, so an invalid CPR account throws even when request is
        // null.
        var payment = (PaymentTransaction)transaction;
        ValidateCprAccount(payment.Account);
        // Both Easy overloads stamp Type 2; whether the account is CPR or CVR is settled only by
        // which account check ran.
        transaction.Type = (int)PaymentType.Easy;
        transaction.Validate();
        return request?.Join(transaction);
    }

    public static PaymentTransaction AddEasyTransfer(this PaymentRequest request, EasyCvrTransaction transaction)
    {
        var payment = (PaymentTransaction)transaction;
        ValidateCvrAccount(payment.Account);
        transaction.Type = (int)PaymentType.Easy;
        transaction.Validate();
        return request?.Join(transaction);
    }

    /// <summary>
    /// The Giro and FI helpers share one pattern: an OCR account check, then a fixed code (Giro01
    /// 3, Giro04 4, Giro15 5, Fi71 6, Fi73 7, Fi75 8), then Validate, then Join.
    /// </summary>
    public static PaymentTransaction AddGiro01Transfer(this PaymentRequest request, Giro01Transaction transaction)
    {
        var payment = (PaymentTransaction)transaction;
        ValidateOcrAccount(payment.Account);
        transaction.Type = (int)PaymentType.Giro01;
        transaction.Validate();
        return request?.Join(transaction);
    }

    public static PaymentTransaction AddGiro04Transfer(this PaymentRequest request, Giro04Transaction transaction)
    {
        var payment = (PaymentTransaction)transaction;
        ValidateOcrAccount(payment.Account);
        transaction.Type = (int)PaymentType.Giro04;
        transaction.Validate();
        return request?.Join(transaction);
    }

    public static PaymentTransaction AddGiro15Transfer(this PaymentRequest request, Giro15Transaction transaction)
    {
        var payment = (PaymentTransaction)transaction;
        ValidateOcrAccount(payment.Account);
        transaction.Type = (int)PaymentType.Giro15;
        transaction.Validate();
        return request?.Join(transaction);
    }

    public static PaymentTransaction AddFi71Transfer(this PaymentRequest request, Fi71Transaction transaction)
    {
        var payment = (PaymentTransaction)transaction;
        ValidateOcrAccount(payment.Account);
        transaction.Type = (int)PaymentType.Fi71;
        transaction.Validate();
        return request?.Join(transaction);
    }

    public static PaymentTransaction AddFi73Transfer(this PaymentRequest request, Fi73Transaction transaction)
    {
        var payment = (PaymentTransaction)transaction;
        ValidateOcrAccount(payment.Account);
        transaction.Type = (int)PaymentType.Fi73;
        transaction.Validate();
        return request?.Join(transaction);
    }

    public static PaymentTransaction AddFi75Transfer(this PaymentRequest request, Fi75Transaction transaction)
    {
        var payment = (PaymentTransaction)transaction;
        ValidateOcrAccount(payment.Account);
        transaction.Type = (int)PaymentType.Fi75;
        transaction.Validate();
        return request?.Join(transaction);
    }

    /// <summary>
    /// Appends any PaymentTransaction with no type stamping or validation, so the caller owns Type
    /// and all field checks.
    /// </summary>
    public static PaymentTransaction AddTransaction(this PaymentRequest request, PaymentTransaction transaction)
    {
        return request?.Join(transaction);
    }

    private static PaymentTransaction Join(this PaymentRequest request, PaymentTransaction transaction)
    {
        // A null transaction is returned without touching the request, so this path never adds a
        // null entry.
        if (request == null || transaction == null) return transaction;
        // Builds a new array rather than mutating the old one, and a null Transactions counts as
        // empty. The first call yields a one-element array, and with three entries the next call
        // yields four. The old array instance is left unchanged for anyone still holding it. The
        // same object added twice appears twice.
        request.Transactions = new List<PaymentTransaction>(request.Transactions ?? new PaymentTransaction[0]) { transaction }
            .ToArray();
        return transaction;
    }
}

/// <summary>
/// Address helpers for a transaction. Each returns silently when transaction is null and always
/// replaces the existing identity object, so calling one twice keeps only the last address.
/// </summary>
public static class PaymentTransactionExtensions
{
    /// <summary>
    /// Create address from seperate lines
    /// </summary>
    /// <param name="transaction">Transaction object</param>
    /// <param name="name">Name of the recipient</param>
    /// <param name="streetName">Street name of the address</param>
    /// <param name="streetNumber">Number of address - including possible etage/dør - outside Denmark may be wrapped into streetName</param>
    /// <param name="postalCode">Digits in the postal code - if length is max 4 and contains only digits (Denmark) then "DNK" should be added to country code. Outside Denmark add postal code as-is.</param>
    /// <param name="city">Can be "copenhagen" or "Aalborg OE"</param>
    /// <param name="country">Denmark is optional and not checked - any string can be set for postal code</param>
    public static void AddCreditor(this PaymentTransaction transaction, string name, string streetName, string streetNumber, string postalCode,string city, string country = "DK")
    {
        if(transaction == null)
            return;
        // Structured form: the fields are stored separately and Address stays null. Country
        // defaults to "DK" and is stored as passed, without checking.
        transaction.Creditor = new PaymentRequestCreditor()
        {
            Name = name,
            StreetName = streetName,
            StreetNumber = streetNumber,
            PostalCode = postalCode,
            City = city,
            Country = country
        };
    }

    /// <summary>
    /// Create address from array - opposite of <see cref="AddCreditor(SolneNor.Models.V01.PaymentTransaction,string,string,string,string,string,string)"/>
    /// </summary>
    /// <param name="transaction">Transaction object</param>
    /// <param name="name">Name of recipient</param>
    /// <param name="address">Street name of the address + number - outside Denmark may be even wraps street and number at all</param>
    /// <param name="postalCode">Digits in the postal code - if length is max 4 and contains only digits (Denmark) then "DNK" should be added to country code outside Denmark add postal code as-is.</param>
    /// <param name="city">Can be "copenhagen" or "Aalborg OE</param>
    /// <param name="country">Denmark is optional and not checked - any string can be set for postal code</param>
    public static void AddCreditor(this PaymentTransaction transaction, string name, string address, string postalCode, string city, string country = "DK")
    {
        if (transaction == null)
            return;
        // Array form: the structured street, postal code and city fields stay null. The second
        // line joins postal code and city and trims the result. "9000" and "Aalborg OE" give "9000
        // Aalborg OE", a null postal code with "Oslo" gives "Oslo", and both null give an empty
        // string, not null.
        transaction.Creditor = new PaymentRequestCreditor()
        {
            Name = name,
            Address = new string[] { address, (postalCode + " " + city).Trim() },
            Country = country
        };
    }

    /// <summary>
    /// Used to specify the debtor over a non-debtor account or the bank
    /// </summary>
    /// <param name="transaction">Transaction object</param>
    /// <param name="name">Name of the debtor</param>
    /// <param name="address">Street name of the address + number - outside Denmark may be even wraps street and number at all</param>
    /// <param name="postalCode">Digits in the postal code - if length is max 4 and contains only digits (Denmark) then "DNK" should be added to country code outside Denmark add postal code as-is.</param>
    /// <param name="city">Can be "copenhagen" or "Aalborg OE</param>
    /// <param name="country">Denmark is optional and not checked - any string can be set for postal code</param>
    public static void AddDebtor(this PaymentTransaction transaction, string name, string address, string postalCode, string city, string country = "DK")
    {
        if (transaction == null)
            return;
        // Same two-line layout as the array form of AddCreditor, stored on Debtor as a new
        // PaymentRequestDebtor. There is no structured-field variant for the debtor.
        transaction.Debtor = new PaymentRequestDebtor()
        {
            Name = name,
            Address = new string[] { address, (postalCode + " " + city).Trim() },
            Country = country
        };
    }
}

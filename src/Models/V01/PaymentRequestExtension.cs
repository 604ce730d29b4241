/*
 * Builds payment requests one transaction at a time. Each typed Add method checks the account
 * format where the payment type needs it, stamps the matching PaymentType on the transaction and
 * runs the transaction's own Validate. It then appends the transaction to the request through Join
 * and returns that same transaction, so the caller can keep filling it in. Account checks delegate
 * to AccountValidator and report failure as an ArgumentOutOfRangeException for the account
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolneNor.Utility;

namespace SolneNor.Models.V01
{
  /// <summary>
  /// Extensiom metode til PaymentRequest
  /// </summary>
  public static class PaymentRequestExtension
  {
    #region Transfer metoder

    /// <summary>
    /// Tilføjer en <typeref name="AccountTransferTransaction"/> til request
    /// </summary>
    public static PaymentTransaction AddAccountTransfer(this PaymentRequest request, AccountTransferTransaction transaction)
    {
      // Type is assigned before Validate runs, so Validate sees the final payment type. Any value
      // the caller had set is overwritten.
      transaction.Type = (int)PaymentType.Domestic;
      transaction.Validate();

      // The request is checked only after the transaction has been typed and validated. A null
      // request therefore still changes and validates the transaction, which may throw, before the
      // method returns null without adding anything.
      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføject en <typeref name="SepaTransferTransaction"/> til request
    /// </summary>
    public static PaymentTransaction AddSepaTransfer(this PaymentRequest request, SepaTransferTransaction transaction)
    {
      transaction.Type = (int)PaymentType.SepaTransfer;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="ForeignTransferTransaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddForeignTransfer(this PaymentRequest request, ForeignTransferTransaction transaction)
    {
      // Only NotDefined is replaced with Shared; an explicit choice or a null Charges is kept as
      // it is.
      if (transaction.Charges == PaymentCharges.NotDefined)
      {
        transaction.Charges = PaymentCharges.Shared;
      }
      transaction.Type = (int)PaymentType.ForeignTransfer;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="EasyCprTransaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddEasyTransfer(this PaymentRequest request, EasyCprTransaction transaction)
    {
      // The account check comes first, so an invalid CPR value throws before Type is touched. The
      // CVR overload differs only in its account check; both produce the Easy type.
      ValidateCprAccount(transaction.Account);
      transaction.Type = (int)PaymentType.Easy;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="EasyCvrTransaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddEasyTransfer(this PaymentRequest request, EasyCvrTransaction transaction)
    {
      ValidateCvrAccount(transaction.Account);
      transaction.Type = (int)PaymentType.Easy;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="Giro01Transaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddGiro01Transfer(this PaymentRequest request, Giro01Transaction transaction)
    {
      // Giro01, Giro04, Giro15, Fi71, Fi73 and Fi75 all follow this shape: the account must pass
      // the OCR check before the type is set.
      ValidateOcrAccount(transaction.Account);
      transaction.Type = (int)PaymentType.Giro01;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="Giro04Transaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddGiro04Transfer(this PaymentRequest request, Giro04Transaction transaction)
    {
      ValidateOcrAccount(transaction.Account);
      transaction.Type = (int)PaymentType.Giro04;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="Giro15Transaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddGiro15Transfer(this PaymentRequest request, Giro15Transaction transaction)
    {
      ValidateOcrAccount(transaction.Account);
      transaction.Type = (int)PaymentType.Giro15;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="Fi71Transaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddFi71Transfer(this PaymentRequest request, Fi71Transaction transaction)
    {
      ValidateOcrAccount(transaction.Account);
      transaction.Type = (int)PaymentType.Fi71;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="Fi73Transaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddFi73Transfer(this PaymentRequest request, Fi73Transaction transaction)
    {
      ValidateOcrAccount(transaction.Account);
      transaction.Type = (int)PaymentType.Fi73;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="Fi75Transaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddFi75Transfer(this PaymentRequest request, Fi75Transaction transaction)
    {
      ValidateOcrAccount(transaction.Account);
      transaction.Type = (int)PaymentType.Fi75;
      transaction.Validate();

      if (request == null) return null;

      return Join(request, transaction);
    }

    /// <summary>
    /// Tilføjer en <typeref name="PaymentTransaction"/> til requesten
    /// </summary>
    public static PaymentTransaction AddTransaction(this PaymentRequest request, PaymentTransaction transaction)
    {
      // Adds an already built transaction without setting Type, checking the account or calling
      // Validate.
      if (request == null) return null;

      return Join(request, transaction);
    }

    #endregion

    #region Interne metoder

    /// <summary>
    /// Appends without deduplication, so adding the same transaction twice puts it in the array
    /// twice. A null request or null transaction returns the transaction and leaves the request
    /// untouched.
    /// </summary>
    static PaymentTransaction Join(this PaymentRequest request, PaymentTransaction transaction)
    {
      if (request == null || transaction == null) return transaction;

      // Builds a fresh array on each call by copying the old one into a list and adding the new
      // item last; a null array counts as empty. Example: with 2 existing transactions the request
      // gets a new 3-element array, and the old array instance is not modified.
      request.Transactions = new List<PaymentTransaction>(request.Transactions ?? new PaymentTransaction[0]) { transaction }.ToArray();
      return transaction;
    }

    private static double ValidateAmount(double amount)
    {
      // Zero and negative amounts throw. A positive value is rounded to 2 decimals, so 1.2349
      // becomes 1.23.
      if (amount <= 0D)
        throw new ArgumentOutOfRangeException("amount", "Amount must be a positive amount");

      return Math.Round(amount, 2);
    }

    private static DateTime ValidateDate(DateTime? date)
    {
      // A missing date becomes today at midnight. Because DateTime.Today has no time part, any
      // time on the current day passes, while yesterday at 23:59 throws.
      var result = date ?? DateTime.Today;

      if (result < DateTime.Today)
        throw new ArgumentOutOfRangeException("date", "Date cannot be before today");

      return result;
    }

    private static String ValidateOcrAccount(string account)
    {
      // The account helpers return the account unchanged, and the shown callers ignore that value,
      // relying only on the throw.
      if (!AccountValidator.ValidateOcr(account))
        throw new ArgumentOutOfRangeException("account", "Account cannot be read as OCR");

      return account;
    }

    private static String ValidateCprAccount(string account)
    {
      if (!AccountValidator.ValidateCpr(account))
        throw new ArgumentOutOfRangeException("account", "Account not a valid CPR number");

      return account;
    }

    private static String ValidateCvrAccount(string account)
    {
      if (!AccountValidator.ValidateCvr(account))
        throw new ArgumentOutOfRangeException("account", "Account not a valid CVR number");

      return account;
    }

    #endregion
  }
}

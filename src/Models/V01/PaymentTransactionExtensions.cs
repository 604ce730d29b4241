/*
 * Fills the creditor or debtor of a payment transaction from plain strings, replacing any party
 * already set. A null transaction makes each method do nothing, and the country defaults to DK.
 */
using System;

namespace SolneNor.Models.V01
{
  public static class PaymentTransactionExtensions
  {
    #region Creditor/Debtor

    /// <summary>
    /// Uses the structured street, number, postal code and city fields and leaves Address unset.
    /// </summary>
    public static void AddCreditor(this PaymentTransaction transaction, string name, string streetName, string streetNumber, string postalCode, string city, string country = "DK")
    { 
      if (transaction == null)
        return;

      transaction.Creditor = new PaymentRequestCreditor
      {
        Name        = name,
        StreetName  = streetName,
        StreetNumber = streetNumber,
        PostalCode  = postalCode,
        City        = city,
        Country     = country
      };
    }

    /// <summary>
    /// Packs the address into two lines. The second joins postal code and city with a space and
    /// trims the result: 8000 and Aarhus give "8000 Aarhus", a null postal code with city Oslo
    /// gives "Oslo", and two nulls give an empty string. AddDebtor builds its lines the same way.
    /// </summary>
    public static void AddCreditor(this PaymentTransaction transaction, string name, string address, string postalCode, string city, string country = "DK")
    { 
      if (transaction == null)
        return;

      transaction.Creditor = new PaymentRequestCreditor
      {
        Name    = name,
        Address = new[] { address, (postalCode + " " + city).Trim() },
        Country = country
      };
    }

    public static void AddDebtor(this PaymentTransaction transaction, string name, string address, string postalCode, string city, string country = "DK") 
    { 
      if (transaction == null)
        return;

      transaction.Debtor = new PaymentRequestDebtor
      {
        Name    = name,
        Address = new[] { address, (postalCode + " " + city).Trim() },
        Country = country
      };
    }

    #endregion
  }
}

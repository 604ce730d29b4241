/*
 * References a creditor can attach to a payment, grouped in one payments-namespace contract. They
 * cover an id shown to the debtor, a primary reference, a debtor identifier, the creditor's own
 * payment id and an invoice date. All members are strings except the nullable invoice date.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Name = "paymentCreditorReference", Namespace = "http://solnenor.dk/payments/v01")]
   public class PaymentCreditorReference
   {
#pragma warning disable 1587
      /// <summary> Denne oplysning kan anvendes til at indsætte et læsbart referenceudtryk, som kan vises til
      ///  debitoren. Eksempelvis et Id-nummer, som debitor kan se i sin eget system.</summary>
#pragma warning restore 1587
      [DataMember(Name = "debtorsPaymentId")]
      public string DebtorsPaymentId { get; set; }

#pragma warning disable 1587
      /// <summary>Her kan der evt. medsendes en debitor-reference til debitor. Forskellen fra debtorsPaymentId
      /// er, at der her er tale om en facilitet som også ses i meddelelsen til debitor (pain.002 meddelelsen).</summary>
#pragma warning restore 1587
      [DataMember(Name = "primaryReference")]
      public string PrimaryReference { get; set; }

#pragma warning disable 1587
      /// <summary>Oplysninger som SKAL følge betalingen og derfor blive tildelelt i kreditorkontoen. Vil typisk være
      ///  et Initial-schema ID (men kan også være et CPR eller CVR nummer).</summary>
#pragma warning restore 1587
      [DataMember(Name = "debitorId")]
      public string DebitorId { get; set; }

#pragma warning disable 1587
      /// <summary>Et unikt betalings-ID som kreditor giver den enkelte betaling.</summary>
#pragma warning restore 1587
      [DataMember(Name = "paymentId")]
      public string PaymentId { get; set; }

      /// <summary>
      /// InvoiceDate has no summary of its own; as a DateTime? it can stay null when no invoice
      /// date applies.
      /// </summary>
      [DataMember(Name = "invoiceDate")]
      public DateTime? InvoiceDate { get; set; }
   }
}

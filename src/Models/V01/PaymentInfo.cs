/*
 * Data contracts for a payment's text, message lines and amounts in the payments namespace.
 * PaymentInfo nests a PaymentInfoAmounts, which pairs an instructed and a transacted
 * PaymentInfoAmount, each a decimal amount with its currency string.
 */
namespace SolneNor.Models.V01
{
   [System.Runtime.Serialization.DataContract(Name = "paymentInfo", Namespace = "http://solnenor.dk/payments/v01")]
   public class PaymentInfo
   {
      [System.Runtime.Serialization.DataMember(Name = "text")]
      public string Text { get; set; }

      /// <summary>
      /// IsRequired = false is already the default, so every member in these contracts may be
      /// absent on read, not only this one.
      /// </summary>
      [System.Runtime.Serialization.DataMember(Name = "message", IsRequired = false)]
      public string[] Message { get; set; }

      [System.Runtime.Serialization.DataMember(Name = "amounts")]
      public PaymentInfoAmounts Amounts { get; set; }
   }

   [System.Runtime.Serialization.DataContract(Name = "paymentInfoAmount", Namespace = "http://solnenor.dk/payments/v01")]
   public class PaymentInfoAmount
   {
      /// <summary>
      /// The property is named Amounts but maps to the singular "amount" element; it is decimal,
      /// while SimpleTransaction.Amount is double.
      /// </summary>
      [System.Runtime.Serialization.DataMember(Name = "amount")]
      public decimal Amounts { get; set; }

      [System.Runtime.Serialization.DataMember(Name = "currency")]
      public string Currency { get; set; }
   }

   [System.Runtime.Serialization.DataContract(Name = "paymentInfoAmounts", Namespace = "http://solnenor.dk/payments/v01")]
   public class PaymentInfoAmounts
   {
      [System.Runtime.Serialization.DataMember(Name = "instructed")]
      public PaymentInfoAmount Instructed { get; set; }

      [System.Runtime.Serialization.DataMember(Name = "transacted")]
      public PaymentInfoAmount Transacted { get; set; }
   }
}

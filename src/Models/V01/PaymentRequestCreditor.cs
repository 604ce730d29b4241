/*
 * Creditor identity for payment requests: the PaymentRequestIdentity members plus a bic element.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Name = "paymentCreditor", Namespace = "http://solnenor.dk/payments/v01")]
   public class PaymentRequestCreditor : PaymentRequestIdentity
   {
      [DataMember(Name = "bic")]
      public string Bic { get; set; }
   }
}

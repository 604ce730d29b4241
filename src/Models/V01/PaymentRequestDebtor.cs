/*
 * Debtor identity: PaymentRequestIdentity under the paymentDebitor contract name, adding nothing.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Name = "paymentDebitor", Namespace = "http://solnenor.dk/payments/v01")]
   public class PaymentRequestDebtor : PaymentRequestIdentity
   {
   }
}

using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Debitors identity.
    /// </summary>
    [DataContract(Name = "paymentDebitor", Namespace = "http://solnenor.example/payments/v01")]
    public class PaymentRequestDebitor : PaymentRequestIdentity
    {
    }
}

using System.Runtime.Serialization;

namespace SolneNor.Models.V01;


/// <summary>
/// Options for a transaction
/// </summary>
[DataContract(Name = "paymentTransactionOptions", Namespace = "http://solnenor.dk/payments/v01")]
public class PaymentTransactionOptions
{
    /// <summary>
    ///  Sent a hint to try to use IBAN over local account notation (contains routing to other appropriate scheme). Not every bank will be able to use this hint, so use with caution. Overrules the request wide UseIban.
    /// </summary>
    [DataMember(Name = "useIban")]
    public bool UseIban { get; set; }
}

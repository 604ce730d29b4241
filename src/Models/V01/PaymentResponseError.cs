using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///     Represents an error object for a payment response answer
/// </summary>
[DataContract(Name = "paymentResponseError", Namespace = "http://solnenor.dk/payments/v01")]
public class PaymentResponseError
{
    /// <summary>
    ///     Error code
    /// </summary>
    [DataMember(Name = "code")]
    public string Code { get; set; }

    /// <summary>
    ///     Text explaining the error
    /// </summary>
    [DataMember(Name = "text")]
    public string Text { get; set; }

    /// <summary>
    ///     Name of parameter (if param error)
    /// </summary>
    [DataMember(Name = "param")]
    public string Parameter { get; set; }
}

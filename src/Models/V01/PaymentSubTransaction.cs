using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
/// Only for EasyCPR and EasyCVR aggregated format ("one to many")
/// </summary>
[DataContract(Name = "paymentSubTransaction", Namespace = "http://solnenor.dk/payments/v01")]
public class PaymentSubTransaction
{
    /// <summary> Amount of subpayment</summary>
    [DataMember(Name = "amount")]
    public decimal Amount { get; set; }

    /// <summary>
    /// OCR code for subpayment
    /// </summary>
    [DataMember(Name = "type")]
    public PaymentType Type { get; set; }

    /// <summary>
    /// Reference number and/or invoice number of subpayment
    /// </summary>
    [DataMember(Name = "creditorRef")]
    public PaymentCreditorReference CreditorReference { get; set; }
}

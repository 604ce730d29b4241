using System.Runtime.Serialization;
using SolneNor.Api.Security;
using SolneNor.Services.Rest;
using SolneNor.Utility;

// ReSharper disable CheckNamespace

namespace SolneNor.Models.V01
{
  /// <summary>
  /// PaymentStatusInfo
  /// </summary>
  [DataContract(Name = "paymentInfo", Namespace = "http://solnenor.example/payments/v01")]
  public class PaymentInfo
  {
    /// <summary> 
    /// Optional - Free text,pay hip, adresse
    /// </summary>
    [DataMember(Name = "text")]
    public string Text { get; set; }

    /// <summary> 
    /// Optional - Amounts
    /// </summary>
    [DataMember(Name = "amounts")]
    public PaymentInfoAmounts Amounts { get; set; }
  }

  /// <summary>
  /// PaymentInfoAmount
  /// </summary>
  [DataContract(Name = "paymentInfoAmount", Namespace = "http://solnenor.example/payments/v01")]
  public class PaymentInfoAmount
  {
    /// <summary> 
    /// Amount
    /// </summary>
    [DataMember(Name = "amount")]
    public decimal Amounts { get; set; }
    
    /// <summary> 
    /// Optional - Currency
    /// </summary>
    [DataMember(Name = "currency")]
    public string Currency { get; set; }
  }

  /// <summary> 
  /// PaymentInfoAmounts
  /// </summary>
  [DataContract(Name = "paymentInfoAmounts", Namespace = "http://solnenor.example/payments/v01")]
  public class PaymentInfoAmounts
  {
    /// <summary> 
    /// Optional - Instructed
    /// </summary>
    [DataMember(Name = "instructed")]
    public PaymentInfoAmount Instructed { get; set; }

    /// <summary> 
    /// Optional - Transacted
    /// </summary>
    [DataMember(Name = "transacted")]
    public PaymentInfoAmount Transacted { get; set; }
  }
}

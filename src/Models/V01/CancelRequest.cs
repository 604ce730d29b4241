using System.Runtime.Serialization;
using SolneNor.Services.Rest;

namespace SolneNor.Models.V01
{

  /// <summary> 
  /// CancelRequest
  /// </summary>
  [DataContract(Name = "cancelRequest", Namespace = "http://solnenor.example/payments/v01")]
  public class CancelRequest : ReportRequest
  {
    /// <summary> bank payment ids</summary>
    [DataMember]
    public string[] PaymentIds { get; set; }
    /// <summary> bank end to end ids</summary>
    [DataMember]
    public string[] EndToEndIds { get; set; }
    /// <summary> 
    /// Optional - The timeout for asynchronous responses, stated in seconds. 
    /// Default: 0, see rules for timeout.
    /// </summary>
    [DataMember]
    public int? Timeout { get; set; }
  }

  /// <summary> 
  /// CancelResponse
  /// </summary>
  [DataContract(Name = "cancelResponse", Namespace = "http://solnenor.example/payments/v01")]
  public class CancelResponse
    {
        /// <summary> 
        ///Mandatory - A unique account identifier for Payments bank account to receive the request. 
        /// Example: +71<IB0800701999000000111+BKICLDADAFX<
        /// </summary>
        [DataMember(Name = "account")]
        public string AccountId { get; set; }

        /// <summary>
        /// Unique SolneNor request identifier
        /// </summary>
        [DataMember(Name = "requestId")]
        public string RequestId { get; set; }

        /// <summary> 
        /// Mandatory - Server time
        /// </summary>
        [DataMember(Name = "time")]
        public System.DateTime Time { get; set; }
        /// <summary> 
        /// zero or more status items
        /// </summary>
        [DataMember(Name = "answers")]
        public System.Collections.Generic.IEnumerable<PaymentAnswer> Answers { get; set; }
    }
}

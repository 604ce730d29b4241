/*
 * Contracts for cancelling payments. CancelRequest extends ReportRequest with payment ids,
 * end-to-end ids and an optional timeout. CancelResponse returns a list of PaymentAnswer entries,
 * each naming a payment by transaction, payment and end-to-end id, with its status, PaymentInfo,
 * errors and warnings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Name = "cancelRequest", Namespace = "http://solnenor.dk/payments/v01")]
   public class CancelRequest : ReportRequest
   {
      /// <summary>
      /// Without a Name, these members serialize under their property names (PaymentIds,
      /// EndToEndIds, Timeout), unlike the camel-case element names used elsewhere.
      /// </summary>
      [DataMember]
      public string[] PaymentIds { get; set; }

      [DataMember]
      public string[] EndToEndIds { get; set; }

      [DataMember]
      public int? Timeout { get; set; }
   }

   [DataContract(Name = "cancelResponse", Namespace = "http://solnenor.dk/payments/v01")]
   public class CancelResponse
   {
      [DataMember(Name = "account")]
      public string AccountId { get; set; }

      [DataMember(Name = "requestId")]
      public string RequestId { get; set; }

      [DataMember(Name = "time")]
      public DateTime Time { get; set; }

      [DataMember(Name = "answers")]
      public IEnumerable<PaymentAnswer> Answers { get; set; }
   }

   [DataContract(Name = "paymentAnswer", Namespace = "http://solnenor.dk/payments/v01")]
   public class PaymentAnswer
   {
      [DataMember(Name = "transId")]
      public string TransactionId { get; set; }

      [DataMember(Name = "paymentId")]
      public string PaymentId { get; set; }

      [DataMember(Name = "endToEndId")]
      public string EndToEndId { get; set; }

      [DataMember(Name = "status")]
      public PaymentStatus Status { get; set; }

      [DataMember(Name = "info")]
      public PaymentInfo Info { get; set; }

      /// <summary>
      /// Errors and warnings share the PaymentResponseError type, and both lists may be absent or
      /// null.
      /// </summary>
      [DataMember(Name = "errors", IsRequired = false)]
      public IEnumerable<PaymentResponseError> Errors { get; set; }

      [DataMember(Name = "warnings", IsRequired = false)]
      public IEnumerable<PaymentResponseError> Warnings { get; set; }
   }
}

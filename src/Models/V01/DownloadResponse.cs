/*
 * Data contracts for the reply to a document download, all under one shared namespace.
 * DownloadResponse has the same format, type and From/To fields as DownloadRequest. It also has
 * room for a list of DownloadDocument entries and a DownloadError. Each DownloadDocument holds one
 * file's raw bytes with its own message id, format and type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Namespace = "http://solnenor.dk/direct/2019/12/15")]
   public class DownloadResponse
   {
      [DataMember(Name = "requestId")]
      public string RequestId { get; set; }

      [DataMember(Name = "messageId")]
      public string MessageId { get; set; }

      [DataMember(Name = "format")]
      public string Format { get; set; }

      [DataMember(Name = "type")]
      public string Type { get; set; }

      /// <summary>
      /// From and To are nullable, so either may be absent; Created is a plain DateTime and always
      /// has a value.
      /// </summary>
      [DataMember(Name = "from")]
      public DateTime? From { get; set; }

      [DataMember(Name = "to")]
      public DateTime? To { get; set; }

      [DataMember(Name = "documents")]
      public IEnumerable<DownloadDocument> Documents { get; set; }

      [DataMember(Name = "error")]
      public DownloadError Error { get; set; }

      [DataMember(Name = "created")]
      public DateTime Created { get; set; }
   }

   [DataContract(Namespace = "http://solnenor.dk/direct/2019/12/15")]
   public class DownloadError
   {
      [DataMember(Name = "code")]
      public string Code { get; set; }

      [DataMember(Name = "message")]
      public string Message { get; set; }
   }

   [DataContract(Namespace = "http://solnenor.dk/direct/2019/12/15")]
   public class DownloadDocument
   {
      [DataMember(Name = "messageId")]
      public string MessageId { get; set; }

      [DataMember(Name = "format")]
      public string Format { get; set; }
      
      [DataMember(Name = "type")]
      public string Type { get; set; }

      /// <summary>
      /// The data contract serializers write a byte array as base64 text.
      /// </summary>
      [DataMember(Name = "content")]
      public byte[] Content { get; set; }
   }
}

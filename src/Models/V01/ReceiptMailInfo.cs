/*
 * Mail delivery details attached to a receipt: sender and subject sit at this level, with the HTML
 * and plain-text bodies nested in ReceiptMailBody.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
/// Mail payload for the email delivery associated with a receipt
/// </summary>
[DataContract(Name = "receiptMailInfo", Namespace = "http://solnenor.dk/receipts/v01")]
public class ReceiptMailInfo
{
    /// <summary>
    ///     Email address of the sender of the email
    /// </summary>
    [DataMember(Name = "sender")]
    public string Sender { get; set; }

    /// <summary>
    ///     Email subject of email
    /// </summary>
    [DataMember(Name = "subject")]
    public string Subject { get; set; }

    /// <summary>
    /// HTML and text are separate strings in Body, so a reader should handle either being null.
    /// </summary>
    [DataMember(Name = "body")]
    public ReceiptMailBody Body { get; set; }
}

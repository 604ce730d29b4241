/*
 * Carries the request-wide switches that govern how a payment request is handled, serialized as a
 * data contract under the payments namespace. The constructor fixes the defaults. An options
 * object built in code starts with waiting for the bank, status checking and date moving turned
 * on. Duplicate skipping, IBAN hints, pre-approval and offline queuing start turned off.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///     Options for the handling of payment request
/// </summary>
[DataContract(Name = "paymentOptions", Namespace = "http://solnenor.dk/payments/v01")]
public class PaymentRequestOptions
{
    /// <summary>
    /// DataContractSerializer does not call this constructor when it reads a payload, so there a
    /// member absent from the payload stays false. Json.NET does call it, so absent members keep
    /// these defaults.
    /// </summary>
    public PaymentRequestOptions()
    {
        // Because of these three true values, a plain new PaymentRequestOptions() waits for the
        // bank, checks status and moves the date. A caller that does not want to wait must clear
        // WaitForBankResponse explicitly.
        WaitForBankResponse = true;
        CheckPaymentStatus = true;
        MoveToNextBankDate = true;
        // SkipDuplicateCheck, UseIban, PreApprove and Offline start false. The per-transaction
        // UseIban in PaymentTransactionOptions is a separate member.
        SkipDuplicateCheck = false;
        UseIban = false;
        PreApprove = false;
        Offline = false;
    }

    /// <summary>
    ///  Indicates if request should wait for answer from bank.
    /// </summary>
    [DataMember(Name = "waitForBankResponse")]
    public bool WaitForBankResponse { get; set; }

    /// <summary>
    /// Specifies that status should be requested when the bank answers. If answer from bank says the transaction is on hold a "second opinion" call to the bank is made.
    /// </summary>
    [DataMember(Name = "checkPaymentStatus")]
    public bool CheckPaymentStatus { get; set; }

    /// <summary>
    ///     Always move transaction to nearest working day not smaller than today
    /// </summary>
    [DataMember(Name = "moveToNextBankDate")]
    public bool MoveToNextBankDate { get; set; }

    /// <summary>
    /// Sent a hint to try to use IBAN over local account notation (contains routing to other appropriate scheme). Not every bank will be able to use this hint, so use with caution.
    /// </summary>
    [DataMember(Name = "useIban")]
    public bool UseIban { get; set; }

    /// <summary>
    ///     Skip duplicate test of transaction. It is possible to send two transactions that is a duplicate of each other - warning this overrules the security that exist in the non-debtor accounts
    /// </summary>
    [DataMember(Name = "skipDuplicateCheck")]
    public bool SkipDuplicateCheck { get; set; }

    /// <summary>
    ///     Only validate payment request and do not send to debtors bank. Payment API lets debtor account(s) pre-approve
    ///     transactions from non-debtor accounts.
    /// </summary>
    [DataMember(Name = "preApprove")]
    public bool PreApprove { get; set; }

    /// <summary>
    /// Indicates that request should be queued in client software and sent later (to better utilize online capabilities of network / customer).
    /// </summary>
    [DataMember(Name = "offline")]
    public bool Offline { get; set; }
}

/*
 * Holds the switches that tune how a payment request is processed, each a boolean sent under its
 * own wire name.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "paymentOptions", Namespace = "http://solnenor.dk/payments/v01")]
    public class PaymentRequestOptions
    {
        /// <summary>
        /// Sets the defaults for objects built in code: waiting for the bank response, checking
        /// payment status and moving to the next bank date are on, and the rest are off. A
        /// serializer that skips constructors, such as DataContractSerializer, leaves absent
        /// members false instead.
        /// </summary>
        public PaymentRequestOptions()
        {
            WaitForBankResponse = true;
            CheckPaymentStatus  = true;
            MoveToNextBankDate  = true;
            SkipDuplicateCheck  = false;
            UseIban             = false;
            PreApprove          = false;
            Offline             = false;
        }

        [DataMember(Name = "waitForBankResponse")]
        public bool WaitForBankResponse { get; set; }

        [DataMember(Name = "checkPaymentStatus")]
        public bool CheckPaymentStatus { get; set; }

        [DataMember(Name = "moveToNextBankDate")]
        public bool MoveToNextBankDate { get; set; }

        [DataMember(Name = "useIban")]
        public bool UseIban { get; set; }

        [DataMember(Name = "skipDuplicateCheck")]
        public bool SkipDuplicateCheck { get; set; }

        [DataMember(Name = "preApprove")]
        public bool PreApprove { get; set; }

        [DataMember(Name = "offline")]
        public bool Offline { get; set; }
    }
}

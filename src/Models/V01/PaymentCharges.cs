/*
 * Says who bears payment charges; implicit values run from None 0 to Receiver 3.
 */
namespace SolneNor.Models.V01
{
    public enum PaymentCharges
    {
        None = 0,
        Shared,
        Sender,
        Receiver
    }
}

/*
 * Marks an amount as debit or credit; None is zero, making Debit 1.
 */
namespace SolneNor.Models.V01
{
    public enum AmountType
    {
        None = 0,
        Debit,
        Credit
    }
}

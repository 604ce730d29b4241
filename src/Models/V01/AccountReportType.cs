/*
 * Selects how much detail an account report carries; None is zero.
 */
namespace SolneNor.Models.V01
{
    public enum AccountReportType
    {
        None = 0,
        Simple = 1,
        Full = 2
    }
}

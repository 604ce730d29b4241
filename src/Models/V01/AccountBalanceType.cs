/*
 * A flag set, so Opening | Closing (3) selects both balance kinds.
 */
using System;

namespace SolneNor.Models.V01
{
    [Flags()]
    public enum AccountBalanceType
    {
        None = 0,
        Opening = 0x01,
        Closing = 0x02,
    }
}

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Defines the time priority of the execution of a payment.
    /// </summary>
    public enum PaymentUrgency
    {
        /// <summary>
        /// Explicit values; None marks an unset urgency.
        /// </summary>
        None = 0,
        Normal = 1,
        SameDay = 2,
        /// <summary>
        /// Values rise with priority, from Normal 1 to Urgent 3.
        /// </summary>
        Urgent = 3
    }
}

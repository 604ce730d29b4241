/*
 * Lists payment kinds with implicit sequential values from None 0 to SePlusGiro 18, so inserting a
 * member shifts every later number.
 */
namespace SolneNor.Models.V01
{
    public enum PaymentType
    {
        None = 0,
        Domestic,
        Easy,
        Giro01,
        Giro04,
        Giro15,
        Fi71,
        Fi73,
        Fi75,
        Salery,
        Sepa,
        Foreign,
        ForeignNational,
        Abroad,
        NoKid,
        NoInvoice,
        NoCash,
        SeBankGiro,
        SePlusGiro
    }
}

/*
 * Holds the values a caller supplies for authentication: ERP name and key, registration and
 * account ids, IBAN, user name and secret token bytes.
 */
using System;

namespace SolneNor.Api.Security
{
    public class AuthenticationParams
    {
        public string ErpName { get; set; }
        public Guid ErpKey { get; set; }
        public string RegId { get; set; }
        public string AccountId { get; set; }
        public string Iban { get; set; }
        public byte[] UserSecretToken { get; set; }
        public string UserName { get; set; }
    }
}

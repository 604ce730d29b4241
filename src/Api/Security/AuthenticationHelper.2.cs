using SolneNor.Models.V01;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace SolneNor.Api.Security
{
    class AuthenticationHelper
    {
        public static string CreateAuthenticationHeader(SolneNor.Models.V01.PaymentRequest request, AuthenticationParams authParams, out string salt)
        {
            // The salt is a fresh GUID in 32-digit "N" form, returned so the caller can send it
            // alongside the header.
            salt = $"{Guid.NewGuid():N}";

            var serviceProviderName = authParams.ErpName;
            var serviceProviderKey = authParams.ErpKey;
            var bankRegId = authParams.RegId;
            var bankAccountNumber = authParams.AccountId;
            var iban = authParams.Iban;
            var userSecretToken = authParams.UserSecretToken;
            var userName = authParams.UserName;

            // An IBAN, when set, replaces the registration id plus account number as the signed
            // account.
            var account = bankRegId + bankAccountNumber;
            if (iban.IsNotNullOrEmpty())
                account = iban;

            // Passing the request selects the per-transaction hashing path.
            return GetAuthorizationHeader(serviceProviderName, serviceProviderKey, account, userName, userSecretToken, request.RequestId, salt, request);
        }

        public static string CreateAuthenticationHeader(SolneNor.Models.V01.ReportRequest request, AuthenticationParams authParams, out string salt)
        {
            salt = $"{Guid.NewGuid():N}";

            var serviceProviderName = authParams.ErpName;
            var serviceProviderKey = authParams.ErpKey;
            var bankRegId = authParams.RegId;
            var bankAccountNumber = authParams.AccountId;
            var iban = authParams.Iban;
            var userSecretToken = authParams.UserSecretToken;
            var userName = authParams.UserName;

            var account = bankRegId + bankAccountNumber;
            if (iban.IsNotNullOrEmpty())
                account = iban;

            // No request is passed, so one hash covers the whole request, keyed by RequestId.
            return GetAuthorizationHeader(serviceProviderName, serviceProviderKey, account, userName, userSecretToken, request.RequestId, salt);
        }

        public static string CreateAuthenticationHeader(SolneNor.Models.V01.LinkRequest request, AuthenticationParams authParams, out string salt)
        {
            salt = $"{Guid.NewGuid():N}";

            var serviceProviderName = authParams.ErpName;
            var serviceProviderKey = authParams.ErpKey;
            var bankRegId = authParams.RegId;
            var bankAccountNumber = authParams.AccountId;
            var userSecretToken = authParams.UserSecretToken;
            var userName = authParams.UserName;

            // Link requests never use the IBAN; the account is always registration id plus account
            // number.
            var account = bankRegId + bankAccountNumber;

            return GetAuthorizationHeader(serviceProviderName, serviceProviderKey, account, userName, userSecretToken, request.RequestId, salt);
        }
        
        /// <summary>
        /// Returns null for null or empty input; otherwise the 32-byte SHA-256 of the UTF-8
        /// password.
        /// </summary>
        public static byte[] CreatePasswordToken(string password)
        {
            if (string.IsNullOrEmpty(password))
                return null;

            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(password)))
            using (var sha256 = new SHA256Managed())
                return sha256.ComputeHash(stream);
        }

        static string GetAuthorizationHeader(string serviceProviderName, Guid serviceProviderKey, string regId, string accountId, string userName, byte[] passwordToken, string requestId, string salt, SolneNor.Models.V01.PaymentRequest request = null)
        {
            return GetAuthorizationHeader(serviceProviderName, serviceProviderKey, regId + accountId, userName, passwordToken, requestId, salt, request);
        }

        static string GetAuthorizationHeader(string serviceProviderName, Guid serviceProviderKey, string accountNumber, string userName, byte[] passwordToken, string requestId, string salt, SolneNor.Models.V01.PaymentRequest request = null)
        {
            // The same UTC timestamp goes into the JSON and, as yyyyMMddHHmmss, into every hashed
            // string.
            var timestamp = DateTime.UtcNow;
            var authObj = new AuthenticationObject
            {
                ServiceProvider = serviceProviderName,
                Account = accountNumber.ToUpper(),
                Timestamp = timestamp,
                RequestId = requestId,
                User = userName
            };

            var pwdStr = passwordToken.ToHexString(false);

            var acc = authObj.Account;
            // A null request id becomes an empty field, so the field count never changes.
            var reqId = requestId ?? "";
            var spName = serviceProviderName;
            var ts = timestamp.ToString("yyyyMMddHHmmss");

            if (request == null)
            {
                // Fields are joined with '#', and their order and count must match the service's
                // string. A salt adds one field after the fifth; empty strings hold the positions
                // of the payment fields.
                var inputStr = salt == null
                    ? string.Join("#",
                                  pwdStr,
                                  acc,
                                  "",
                                  reqId,
                                  "",
                                  "",
                                  "",
                                  spName,
                                  reqId,
                                  ts)
                    : string.Join("#",
                                  pwdStr,
                                  acc,
                                  "",
                                  reqId,
                                  "",
                                  salt,
                                  "",
                                  "",
                                  spName,
                                  reqId,
                                  ts);

                // The HMAC key is the 16 bytes of the provider GUID.
                using (var hmacSha256 = new HMACSHA256(serviceProviderKey.ToByteArray()))
                    authObj.Hash = new[]
                    {
                        new AuthenticationHash
                        {
                            Id = requestId,
                            Hash = hmacSha256.ComputeHash(Encoding.UTF8.GetBytes(inputStr))
                        }
                    };
            }
            else
            {
                // One hash entry is made per transaction, keyed by PaymentId, before any hash is
                // computed.
                authObj.Hash = request.Transactions.Select(t => new AuthenticationHash { Id = t.PaymentId }).ToArray();

                var transactions = request.Transactions;
                foreach (var transaction in transactions)
                {
                    var currency = (transaction.Currency ?? "").ToUpper();
                    var pmtDate = transaction.PaymentDate.ToString("yyyyMMdd");
                    // Invariant culture with F2 keeps the amount in a form like 1234.50 on every
                    // locale.
                    var amt = transaction.Amount.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
                    var debAcc = transaction.Account.ToUpper();
                    var pmtId = transaction.PaymentId ?? "";

                    var inputStr = salt == null
                        ? string.Join("#",
                                      pwdStr,
                                      acc,
                                      currency,
                                      reqId,
                                      pmtDate,
                                      amt,
                                      debAcc,
                                      spName,
                                      pmtId,
                                      ts)
                        : string.Join("#",
                                      pwdStr,
                                      acc,
                                      currency,
                                      reqId,
                                      pmtDate,
                                      salt,
                                      amt,
                                      debAcc,
                                      spName,
                                      pmtId,
                                      ts);

                    byte[] hash = new byte[0];
                    using (var hmacSha256 = new HMACSHA256(serviceProviderKey.ToByteArray()))
                    {
                        // Duplicate PaymentIds match the first entry only, so later entries keep a
                        // null hash.
                        var auth = authObj.Hash.Where(h => h.Id == transaction.PaymentId).FirstOrDefault();
                        if (auth != null)
                        {
                            hash = hmacSha256.ComputeHash(Encoding.UTF8.GetBytes(inputStr));
                            auth.Hash = hash;
                        }
                    }
                }
            }

            // The header is Base64 of the JSON, so "Basic" here carries no user:password pair.
            var json = JsonConvert.SerializeObject(authObj);
            var strBytes = Encoding.UTF8.GetBytes(json);
            return "Basic " + Convert.ToBase64String(strBytes);
        }
    }

    [DataContract(Name = "authenticationObject", Namespace = "http://solnenor.example/security/v01")]
    class AuthenticationObject
    {
        [DataMember(Name = "serviceProvider")]
        public string ServiceProvider { get; set; }
        [DataMember(Name = "account")]
        public string Account { get; set; }
        /// <summary>
        /// Serialized as a UTC DateTime, taken from the same instant as the hashed timestamp.
        /// </summary>
        [DataMember(Name = "time")]
        public DateTime Timestamp { get; set; }
        [DataMember(Name = "requestId")]
        public string RequestId { get; set; }
        [DataMember(Name = "user")]
        public string User { get; set; }
        [DataMember(Name = "hash")]
        public AuthenticationHash[] Hash { get; set; }
    }

    [DataContract(Name = "authenticationHash", Namespace = "http://solnenor.example/security/v01")]
    class AuthenticationHash
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }
        /// <summary>
        /// Newtonsoft.Json writes byte arrays as Base64 strings.
        /// </summary>
        [DataMember(Name = "hash")]
        public byte[] Hash { get; set; }
    }
}

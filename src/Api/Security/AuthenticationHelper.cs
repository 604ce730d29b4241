/*
 * Builds the Authorization header value: a JSON object naming the service provider, account, user,
 * request and UTC time, with HMAC-SHA256 hashes keyed by the provider's GUID, Base64-encoded after
 * "Basic ". The public overloads gather the credentials, choose the account number and draw a
 * fresh salt, which the caller sends separately. GetAuthorizationHeader joins the fields to sign
 * with "#", one string for a non-payment request or one per payment transaction.
 * CreatePasswordToken produces the hashed secret that is hex-encoded into every signed string.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SolneNor.Models.V01;
using Newtonsoft.Json;


namespace SolneNor.Api.Security
{
    partial class AuthenticationHelper
    {
        public static string CreateAuthenticationHeader(PaymentRequest request, AuthenticationParams authParams, out string salt)
        {
            // A new GUID in N form, 32 hex digits without hyphens, gives each header its own salt.
            salt = $"{Guid.NewGuid():N}";
            string serviceProviderName = authParams.ErpName;
            Guid serviceProviderKey = authParams.ErpKey;
            string regId = authParams.RegId;
            string accountId = authParams.AccountId;
            string iban = authParams.Iban;
            byte[] userSecretToken = authParams.UserSecretToken;
            string userName = authParams.UserName;

            // Register id and account id are concatenated, so "1234" and "5678" give "12345678"; a
            // non-empty IBAN replaces that.
            string accountNumber = regId + accountId;
            if (iban.IsNotNullOrEmpty())
            {
                accountNumber = iban;
            }
            
            return AuthenticationHelper.GetAuthorizationHeader(serviceProviderName, serviceProviderKey, accountNumber, userName, userSecretToken, request.RequestId, salt, request);
        }

        public static string CreateAuthenticationHeader(ReportRequest request, AuthenticationParams authParams, out string salt)
        {
            salt = $"{Guid.NewGuid():N}";
            string serviceProviderName = authParams.ErpName;
            Guid serviceProviderKey = authParams.ErpKey;
            string regId = authParams.RegId;
            string accountId = authParams.AccountId;
            string iban = authParams.Iban;
            byte[] userSecretToken = authParams.UserSecretToken;
            string userName = authParams.UserName;

            string accountNumber = regId + accountId;
            if (iban.IsNotNullOrEmpty())
            {
                accountNumber = iban;
            }

            return AuthenticationHelper.GetAuthorizationHeader(serviceProviderName, serviceProviderKey, accountNumber, userName, userSecretToken, request.RequestId, salt);
        }

        public static string CreateAuthenticationHeader(LinkRequest request, AuthenticationParams authParams, out string salt)
        {
            salt = $"{Guid.NewGuid():N}";
            string serviceProviderName = authParams.ErpName;
            Guid serviceProviderKey = authParams.ErpKey;
            string regId = authParams.RegId;
            string accountId = authParams.AccountId;
            string iban = authParams.Iban;
            byte[] userSecretToken = authParams.UserSecretToken;
            string userName = authParams.UserName;

            // Unlike the other overloads, this one never uses the IBAN; the account is always
            // RegId followed by AccountId.
            string accountNumber = regId + accountId;
            
            return AuthenticationHelper.GetAuthorizationHeader(serviceProviderName, serviceProviderKey, accountNumber, userName, userSecretToken, request.RequestId, salt);
        }


        /// <summary>
        /// Returns the 32-byte SHA-256 of the UTF-8 password, which becomes 64 hex characters in
        /// each signed string. Null or empty input gives null, which ToHexString turns into an
        /// empty field.
        /// </summary>
        public static byte[] CreatePasswordToken(string password)
        {
            if (String.IsNullOrEmpty(password)) { return null; }
            var bytes = Encoding.UTF8.GetBytes(password);
            using (var ms = new MemoryStream(bytes))
            {
                using (var sha = new SHA256Managed())
                {
                    return sha.ComputeHash(ms);
                }
            }
        }

        private static string GetAuthorizationHeader(string serviceProviderName, Guid serviceProviderKey, string accountNumber, string userName, byte[] passwordToken, string requestId, string salt, PaymentRequest request = null)
        {
            // One timestamp serves both the JSON object and the signed strings, so the two agree
            // to the second.
            var timestamp = DateTime.UtcNow;
            var authObject = new AuthenticationObject()
            {
                ServiceProvider = serviceProviderName,
                Account = accountNumber.ToUpper(),
                Timestamp = timestamp,
                RequestId = requestId,
                User = userName,
            };

            var passwordHash = passwordToken.ToHexString();
            var accountEntryId = authObject.Account;
            var requestEntryId = requestId ?? "";
            var clientSystem = serviceProviderName;
            // The UTC time as yyyyMMddHHmmss, with no separators.
            var timestampToString = $"{timestamp:yyyyMMddHHmmss}";

            if (request == null)
            {
                // Without payments, the payment fields are blank and the request id appears twice.
                // A salt adds a field in sixth place, giving eleven fields instead of ten. The
                // single hash uses the request id as its Id.
                var hashEntry = salt == null
                    ? String.Join("#", new string[] { passwordHash, accountEntryId, "", requestEntryId, "", "", "", clientSystem, requestEntryId, timestampToString })
                    : String.Join("#", new string[] { passwordHash, accountEntryId, "", requestEntryId, "", salt, "", "", clientSystem, requestEntryId, timestampToString });
                // The HMAC key is the 16 bytes of the provider GUID.
                using (var hs = new HMACSHA256(serviceProviderKey.ToByteArray()))
                {
                    authObject.Hash = new AuthenticationHash[] { new AuthenticationHash() { Id = requestId, Hash = hs.ComputeHash(Encoding.UTF8.GetBytes(hashEntry)) } };
                }
            }
            else
            {
                // One hash slot per transaction, identified by its PaymentId, is created first and
                // then filled in the loop.
                authObject.Hash = request.Transactions.Select(t => new AuthenticationHash() { Id = t.PaymentId }).ToArray();

                foreach (var transaction in request.Transactions)
                {
                    var currency = (transaction.Currency ?? "").ToUpper();
                    var paymentDate = transaction.PaymentDate.ToString("yyyyMMdd");
                    // Invariant culture with two decimals, so 1234.5 becomes "1234.50" whatever
                    // the machine's locale.
                    var amount = transaction.Amount.ToString("F2", CultureInfo.InvariantCulture);
                    var creditorEntryId = transaction.Account.ToUpper();
                    var paymentEntryId = transaction.PaymentId ?? "";

                    // The salt goes between the payment date and the amount.
                    var hashEntry = salt == null
                        ? String.Join("#", new string[] { passwordHash, accountEntryId, currency, requestEntryId, paymentDate, amount, creditorEntryId, clientSystem, paymentEntryId, timestampToString })
                        : String.Join("#", new string[] { passwordHash, accountEntryId, currency, requestEntryId, paymentDate, salt, amount, creditorEntryId, clientSystem, paymentEntryId, timestampToString });
                    using (var hs = new HMACSHA256(serviceProviderKey.ToByteArray()))
                    {
                        // The slot is found by PaymentId. With duplicate ids, each such
                        // transaction overwrites the first matching slot, and the other slots keep
                        // no hash.
                        var authHash = authObject.Hash.Where(h => h.Id == transaction.PaymentId).FirstOrDefault();
                        if (authHash != null)
                        {
                            authHash.Hash = hs.ComputeHash(Encoding.UTF8.GetBytes(hashEntry));
                        }
                    }
                }
            }

            // The value is Base64 of the UTF-8 JSON object, not a user:password pair, even though
            // it carries the Basic prefix.
            var json = JsonConvert.SerializeObject(authObject);
            var jsonBytes = Encoding.UTF8.GetBytes(json);
            return "Basic " + Convert.ToBase64String(jsonBytes);
        }
    }
}

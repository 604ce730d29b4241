/*
 * Stand-in for the bank's payment API (not the real service): its settings (ERP systems, accounts,
 * company register, receipt folder), what it keeps in memory while it runs (payments, uploads),
 * and the check of the signed Authorization header that SolneNor's AuthenticationHelper builds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolneNor.Models.V01;

namespace BankApi
{
    public class Settings
    {
        public string Certificate { get; set; }
        public string CertificateKey { get; set; }
        public string ReceiptFolder { get; set; }
        public List<ErpSystem> ErpSystems { get; set; } = new List<ErpSystem>();
        public List<Account> Accounts { get; set; } = new List<Account>();
        public List<Company> Companies { get; set; } = new List<Company>();
    }

    public class ErpSystem
    {
        public string Name { get; set; }
        public Guid Key { get; set; }
    }

    public class Account
    {
        public string RegId { get; set; }
        public string AccountId { get; set; }
        public string UserSecret { get; set; }
        public string Owner { get; set; }
        public string Currency { get; set; }
        public double OpeningBalance { get; set; }
        public AccountBalanceCredit Credit { get; set; }
        public string Number => (RegId + AccountId).ToUpper();
    }

    public class Company
    {
        public int Cvr { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }

    /// <summary>A payment the stand-in accepted, with the ids it gave it.</summary>
    public class KeptPayment
    {
        public string Account { get; set; }
        public PaymentTransaction Transaction { get; set; }
        public string TransactionId { get; set; }
        public string EndToEndId { get; set; }
        public PaymentStatus Status { get; set; }
        public DateTime Kept { get; set; }
        public bool Reported { get; set; }
    }

    public class KeptUpload
    {
        public string Account { get; set; }
        public string MessageId { get; set; }
        public UploadRequest Document { get; set; }
        public DateTime Received { get; set; }
    }

    public class Bank
    {
        public Bank(string settingsFile)
        {
            Settings = JsonConvert.DeserializeObject<Settings>(File.ReadAllText(settingsFile));
        }

        public Settings Settings { get; }

        public List<KeptPayment> Payments { get; } = new List<KeptPayment>();

        public List<KeptUpload> Uploads { get; } = new List<KeptUpload>();

        /// <summary>
        /// The account's accepted payments in booking order, each with the balance after it.
        /// </summary>
        public List<(KeptPayment Payment, double Balance)> Bookings(Account account)
        {
            var balance = account.OpeningBalance;
            return Payments.Where(p => p.Account == account.Number && p.Status == PaymentStatus.Accepted)
                .OrderBy(p => p.Transaction.PaymentDate.Date)
                .Select(p => (p, balance -= p.Transaction.Amount))
                .ToList();
        }

        /// <summary>
        /// Rebuilds the hashes of the Authorization header from the ERP key and user secret the
        /// stand-in holds, and returns the signing account, or null when the ERP system or account
        /// is unknown or a hash differs. A payment is signed once per transaction.
        /// </summary>
        public Account Authorize(HttpRequest request, PaymentRequest payment = null)
        {
            string header = request.Headers.Authorization;
            if (header == null || !header.StartsWith("Basic "))
                return null;
            JObject auth;
            try
            {
                auth = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))));
            }
            catch (Exception)
            {
                return null;
            }

            var serviceProvider = (string)auth["serviceProvider"];
            var erp = Settings.ErpSystems.FirstOrDefault(e => e.Name == serviceProvider);
            var account = Settings.Accounts.FirstOrDefault(a => a.Number == (string)auth["account"]);
            if (erp == null || account == null || auth["time"] == null || !(auth["hash"] is JArray hashes))
                return null;

            string salt = request.Headers["X-BiAuthId"];
            var password = Hex(string.IsNullOrEmpty(account.UserSecret) ? new byte[0] : SHA1.HashData(Encoding.UTF8.GetBytes(account.UserSecret)));
            var requestId = (string)auth["requestId"] ?? "";
            var time = ((DateTime)auth["time"]).ToUniversalTime().ToString("yyyyMMddHHmmss");

            IEnumerable<(string Id, string[] Fields)> signed = payment == null
                ? new[] { (requestId, new[] { "", requestId, "", salt, "", "" }) }
                : (payment.Transactions ?? new PaymentTransaction[0]).Select(t => (t.PaymentId ?? "", new[]
                {
                    (t.Currency ?? "").ToUpper(), requestId, t.PaymentDate.ToString("yyyyMMdd"), salt,
                    t.Amount.ToString("F2", CultureInfo.InvariantCulture), (t.Account ?? "").ToUpper()
                }));

            using var hmac = new HMACSHA256(erp.Key.ToByteArray());
            foreach (var (id, f) in signed)
            {
                var fields = new List<string> { password, account.Number, f[0], f[1], f[2] };
                if (salt != null)
                    fields.Add(salt);
                fields.AddRange(new[] { f[4], f[5], serviceProvider, payment == null ? requestId : id, time });
                var expected = hmac.ComputeHash(Encoding.UTF8.GetBytes(string.Join("#", fields)));
                var given = hashes.FirstOrDefault(h => payment == null || (string)h["id"] == id)?["hash"];
                if (given == null || given.Type == JTokenType.Null || !Convert.FromBase64String((string)given).SequenceEqual(expected))
                    return null;
            }
            return account;
        }

        private static string Hex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("x2")));
    }
}

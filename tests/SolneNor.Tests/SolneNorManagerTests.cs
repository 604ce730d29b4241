/*
 * Drives SolneNorManager end to end against the bank API whose host comes from the SOLNENOR_HOST
 * variable. Each test builds a manager from ERP name, key, reg. no, account id and user secret,
 * then submits or queries through it and checks the parsed response. Status, cancel, report,
 * balance and statement checks depend on a submission made earlier in the same test, so the submit
 * comes first. Tests that read balances or documents use an account of their own, so other tests'
 * bookings do not shift the numbers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SolneNor.Api;
using SolneNor.Api.Security;
using SolneNor.Models.V01;
using Xunit;

namespace SolneNor.Tests
{
    /// <summary>
    /// Runs the manager's calls against the bank API stand-in that stubs/run.sh starts; the
    /// credentials are the ones its bank.json holds, and each test uses its own ids or account.
    /// </summary>
    public class SolneNorManagerTests
    {
        /// <summary>
        /// ERP key sent by every manager unless a test overrides it; a freshly generated key gets
        /// 401 in the last test.
        /// </summary>
        private static readonly Guid ErpKey = Guid.Parse("6f1c2b7e-3d4a-4e5f-9a8b-1c2d3e4f5a6b");

        /// <summary>
        /// Without SOLNENOR_HOST the factory throws InvalidOperationException, so tests fail at
        /// once rather than calling an unset host.
        /// </summary>
        private static SolneNorManager Manager(string regId = "1234", string accountId = "0001234567", string secret = "hemmelig-1", Guid? erpKey = null) =>
            new SolneNorManager("TestErp", erpKey ?? ErpKey, regId, accountId, secret)
            {
                ApiServiceHost = Environment.GetEnvironmentVariable("SOLNENOR_HOST") ?? throw new InvalidOperationException("Run the tests through stubs/run.sh")
            };

        /// <summary>
        /// The prefix serves as RequestId and as the stem of both payment ids: prefix-1 for the
        /// Giro 01 and prefix-2 for the account transfer. Answers can then be matched by id.
        /// </summary>
        private static PaymentRequest TwoPayments(string prefix, double first = 125.50, double second = 80)
        {
            var request = new PaymentRequest { RequestId = prefix };
            var giro = SimpleTransaction.Giro01;
            giro.PaymentId = prefix + "-1"; giro.Amount = first; giro.Account = "1234567";
            request.AddGiro01Transfer(giro);
            var transfer = SimpleTransaction.AccountTransfer;
            transfer.PaymentId = prefix + "-2"; transfer.Amount = second; transfer.BankRegistrationNumber = "4321"; transfer.AccountNumber = "98765";
            request.AddAccountTransfer(transfer);
            return request;
        }

        /// <summary>
        /// Checks that the answers come back in the given order and all as Accepted.
        /// </summary>
        private static void AssertAccepted(PaymentResponse response, params string[] paymentIds)
        {
            Assert.Equal(paymentIds, response.Answers.Select(a => a.PaymentId));
            Assert.All(response.Answers, a => Assert.Equal(PaymentStatus.Accepted, a.Status));
        }

        [Fact]
        public void SubmitPayment_gets_each_transaction_accepted()
        {
            var response = Manager().SubmitPayment(TwoPayments("submit"));

            Assert.Equal("submit", response.RequestId);
            // The account id is reg. no 1234 followed by the ten-digit account 0001234567.
            Assert.Equal("12340001234567", response.AccountId);
            AssertAccepted(response, "submit-1", "submit-2");
            // Amounts come back as decimals. 125.50 and 80 are exact in binary, so the doubles
            // sent compare equal.
            Assert.Equal(new[] { 125.50m, 80m }, response.Answers.Select(a => a.Info.Amounts.Instructed.Amounts));
            Assert.All(response.Answers, a => Assert.False(string.IsNullOrEmpty(a.TransactionId)));
        }

        [Fact]
        public async Task SubmitPaymentAsync_sends_json_text_signed_with_the_given_user_secret()
        {
            var json = JsonConvert.SerializeObject(TwoPayments("json"));

            // The manager holds a wrong secret, yet the call succeeds, so the per-call userSecret
            // replaces the constructor's secret.
            var response = await Manager(secret: "wrong").SubmitPaymentAsync(json, userSecret: "hemmelig-1");

            AssertAccepted(response, "json-1", "json-2");
        }

        [Fact]
        public void GetStatus_finds_the_submitted_payments_by_payment_id()
        {
            var manager = Manager();
            // Status is looked up by the payment ids of the submission just made.
            manager.SubmitPayment(TwoPayments("status"));

            var response = manager.GetStatus(new StatusRequest { RequestId = "status-q", PaymentId = new[] { "status-1", "status-2" } });

            AssertAccepted(response, "status-1", "status-2");
        }

        [Fact]
        public void CancelPayment_rejects_a_kept_payment_and_reports_an_unknown_one_not_found()
        {
            var manager = Manager();
            manager.SubmitPayment(TwoPayments("cancel"));

            var response = manager.CancelPayment(new CancelRequest { RequestId = "cancel-q", PaymentIds = new[] { "cancel-1", "cancel-unknown" } });

            // A kept payment cannot be cancelled and is answered Rejected, while an id never
            // submitted is NotFound.
            Assert.Equal(new[] { ("cancel-1", PaymentStatus.Rejected), ("cancel-unknown", PaymentStatus.NotFound) },
                response.Answers.Select(a => (a.PaymentId, a.Status)));
            var status = manager.GetStatus(new StatusRequest { RequestId = "cancel-s", PaymentId = new[] { "cancel-1", "cancel-2" } });
            // The follow-up status shows the refused cancel as Rejected, while the payment left
            // out of the cancel stays Accepted.
            Assert.Equal(new[] { PaymentStatus.Rejected, PaymentStatus.Accepted }, status.Answers.Select(a => a.Status));
        }

        [Fact]
        public void GetAccountReport_lists_the_booked_payments_with_a_running_balance()
        {
            // Own account and secret, so only this test's bookings appear in the report.
            var manager = Manager("1234", "0002345678", "hemmelig-2");
            manager.SubmitPayment(TwoPayments("report", 100, 250.50));

            var simple = manager.GetAccountReport<SimpleAccountReportResponse>(new AccountReportRequest { RequestId = "report-s" });
            var full = manager.GetAccountReport<FullAccountReportResponse>(new AccountReportRequest { RequestId = "report-f" });

            Assert.Equal(new[] { "report-1", "report-2" }, simple.Entries.Select(e => e.DebtorsPaymentId));
            // Balances step down from 50000: 50000 − 100 = 49900, then − 250.50 = 49649.50. The
            // simple report gives them as doubles, the full one as decimals next to the signed
            // amount.
            Assert.Equal(new[] { 49900, 49649.50 }, simple.Entries.Select(e => e.Balance));
            Assert.Equal(2, simple.Metadata.EntryCount);
            Assert.Equal(new[] { -100m, -250.50m }, full.Entries.Select(e => e.Amounts.Amount));
            Assert.Equal(new[] { 49900m, 49649.50m }, full.Entries.Select(e => e.Amounts.Balance));
        }

        [Fact]
        public void GetAccountBalance_closes_at_the_opening_balance_less_the_booked_payments()
        {
            var manager = Manager("1234", "0003456789", "hemmelig-3");
            manager.SubmitPayment(TwoPayments("balance", 1000, 500));

            // The flags combine, so one request yields both an Opening and a Closing entry.
            var response = manager.GetAccountBalance(new AccountBalanceRequest
            {
                RequestId = "balance-q", Dates = new[] { DateTime.Today }, Type = AccountBalanceType.Opening | AccountBalanceType.Closing
            });

            // Closing is the opening 25000 less the 1000 and 500 just booked, 23500. The 20000
            // credit is reported but not included in either balance.
            Assert.Equal(new[] { (AccountBalanceType.Opening, 25000.0, 20000.0, false), (AccountBalanceType.Closing, 23500.0, 20000.0, false) },
                response.Entries.Select(e => (e.Type, e.Amount, e.Credit.Amount, e.Credit.IncludedInBalance)));
        }

        [Fact]
        public void GetAccountDownload_gives_a_statement_holding_the_booked_entries()
        {
            var manager = Manager("5678", "0004567890", "hemmelig-4");
            manager.SubmitPayment(TwoPayments("statement", 10, 20));

            var response = manager.GetAccountDownload(new AccountDownloadRequest { RequestId = "statement-q", From = DateTime.Today, To = DateTime.Today });

            // The statement arrives as one document of UTF-8 text with payment ids between
            // semicolons. 74970.00 is 30, the two payments' total, below 75000.
            var text = Encoding.UTF8.GetString(response.Documents.Single().Content);
            Assert.Contains(";statement-1;", text);
            Assert.Contains(";statement-2;", text);
            Assert.Contains("74970.00", text);
            Assert.Equal("statement-q", response.RequestId);
        }

        [Fact]
        public void GetReceiptList_and_GetReceiptFile_give_the_receipts_and_their_content()
        {
            var manager = Manager();

            // A fixed UTC range with IncludeData set, so each listed file carries its Data
            // name-value pairs, such as Butik.
            var list = manager.GetReceiptList(new ReceiptListRequest
            {
                RequestId = "receipts", From = new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc), To = new DateTime(2026, 12, 31, 0, 0, 0, DateTimeKind.Utc),
                Type = "receipt", IncludeData = true
            });
            // The first listed file id is fetched with IncludeFile set, so its content comes with
            // it.
            var file = manager.GetReceiptFile(new ReceiptFileRequest { RequestId = "receipt", FileId = list.Files.First().FileId, IncludeFile = true });

            Assert.Equal(new[] { "byggemarked-2002.eml", "kaffebaren-1001.eml" }, list.Files.Select(f => f.FileName));
            Assert.Equal("Byggemarkedet", list.Files.First().Data.Single(d => d.Name == "Butik").Value);
            Assert.Equal("byggemarked-2002.eml", file.FileName);
            Assert.Contains("Byggemarkedet", Encoding.UTF8.GetString(file.Content));
        }

        [Fact]
        public void GetCvrInfo_finds_a_company_in_the_register()
        {
            // Cvr is an int here, unlike the DK-prefixed strings the validators take.
            var response = Manager().GetCvrInfo(new CvrRequest { RequestId = "cvr", Cvr = 1234567 });

            Assert.Equal(("Kro Pedersen K/S", "Odense C", "cvr"), (response.Name, response.City, response.RequestId));
        }

        [Fact]
        public void CreateLink_gives_a_short_or_long_link_for_the_url()
        {
            var manager = Manager();

            var shortLink = manager.CreateLink(new LinkRequest { RequestId = "link-1", Url = "https://shop.example/pay/1", Method = "GET" });
            var longLink = manager.CreateLink(new LinkRequest { RequestId = "link-2", Url = "https://shop.example/pay/2", Method = "GET", LongLink = true });

            Assert.Equal("https://shop.example/pay/1", shortLink.Url);
            // Short links point at the API host itself, and the long form for a similar URL is
            // longer.
            Assert.StartsWith("https://" + manager.ApiServiceHost + "/", shortLink.LinkUrl);
            Assert.True(longLink.LinkUrl.Length > shortLink.LinkUrl.Length);
        }

        [Fact]
        public async Task UploadAsync_documents_come_back_from_DownloadAsync()
        {
            // An account of its own keeps other tests' documents out of the download.
            var manager = Manager("5678", "0005678901", "hemmelig-5");
            var first = await manager.UploadAsync(new UploadRequest { RequestId = "up-1", Type = "invoice", Format = "text/plain", Content = Encoding.UTF8.GetBytes("first") });
            var second = await manager.UploadAsync(new UploadRequest { RequestId = "up-2", Type = "invoice", Format = "text/plain", Content = Encoding.UTF8.GetBytes("second") });

            var response = await manager.DownloadAsync(new DownloadRequest { RequestId = "down", Type = "invoice" });

            // Documents come back in upload order, matched by the MessageId each upload returned.
            Assert.Equal(new[] { first.MessageId, second.MessageId }, response.Documents.Select(d => d.MessageId));
            Assert.Equal(new[] { "first", "second" }, response.Documents.Select(d => Encoding.UTF8.GetString(d.Content)));
        }

        [Fact]
        public async Task Requests_without_a_request_id_are_refused_before_they_are_sent()
        {
            var manager = Manager();
            // An empty RequestId counts as missing, like the unset ones below. All are refused
            // with NullReferenceException before anything is sent.
            var noId = TwoPayments("");

            await Assert.ThrowsAsync<NullReferenceException>(() => manager.SubmitPaymentAsync(noId));
            await Assert.ThrowsAsync<NullReferenceException>(() => manager.GetStatusAsync(new StatusRequest()));
            await Assert.ThrowsAsync<NullReferenceException>(() => manager.CancelPaymentAsync(new CancelRequest { RequestId = "" }));
            await Assert.ThrowsAsync<NullReferenceException>(() => manager.GetAccountReportAsync<SimpleAccountReportResponse>(new AccountReportRequest()));
            await Assert.ThrowsAsync<NullReferenceException>(() => manager.GetAccountBalanceAsync(new AccountBalanceRequest()));
            await Assert.ThrowsAsync<NullReferenceException>(() => manager.GetAccountDownloadAsync(new AccountDownloadRequest()));

            var zeroAmount = new PaymentRequest { RequestId = "zero" };
            zeroAmount.AddTransaction(new PaymentTransaction { PaymentId = "zero-1", Account = "12340000000001" });
            // AddTransaction let the zero amount in, so the manager's own check refuses it with
            // InvalidDataException. The empty status answer shows nothing reached the server.
            await Assert.ThrowsAsync<InvalidDataException>(() => manager.SubmitPaymentAsync(zeroAmount));
            Assert.Empty(manager.GetStatus(new StatusRequest { RequestId = "zero-q", PaymentId = new[] { "zero-1" } }).Answers);
        }

        [Fact]
        public async Task Credentials_are_checked_by_the_manager_and_by_the_server()
        {
            var request = new StatusRequest { RequestId = "credentials" };
            // These AuthenticationParams replace the manager's credentials for one call. A missing
            // name or key, or a five-digit reg. no, is refused with ArgumentException before
            // sending.
            var noName = new AuthenticationParams { ErpKey = ErpKey, RegId = "1234", AccountId = "0001234567" };
            var noKey = new AuthenticationParams { ErpName = "TestErp", RegId = "1234", AccountId = "0001234567" };
            var longAccount = new AuthenticationParams { ErpName = "TestErp", ErpKey = ErpKey, RegId = "12345", AccountId = "0001234567" };

            Assert.Equal("ERP name is missing", (await Assert.ThrowsAsync<ArgumentException>(() => Manager().GetStatusAsync(request, noName))).Message);
            Assert.Equal("ERP key is missing", (await Assert.ThrowsAsync<ArgumentException>(() => Manager().GetStatusAsync(request, noKey))).Message);
            await Assert.ThrowsAsync<ArgumentException>(() => Manager().GetStatusAsync(request, longAccount));

            // Well-formed but wrong credentials reach the server and come back as ClientException
            // with status 401: an unknown key, a wrong constructor secret or a wrong per-call
            // secret.
            Assert.Equal(401, (await Assert.ThrowsAsync<ClientException>(() => Manager(erpKey: Guid.NewGuid()).GetStatusAsync(request))).StatusCode);
            Assert.Equal(401, (await Assert.ThrowsAsync<ClientException>(() => Manager(secret: "wrong").SubmitPaymentAsync(TwoPayments("wrong")))).StatusCode);
            var manager = Manager();
            Assert.Equal(401, (await Assert.ThrowsAsync<ClientException>(() => manager.GetStatusAsync(request, userSecret: "wrong"))).StatusCode);
            // The same manager succeeds with its own secret, so the 401 above came from the
            // per-call secret alone.
            Assert.Equal("credentials", (await manager.GetStatusAsync(request)).RequestId);
            // An unknown CVR number is answered 404.
            Assert.Equal(404, (await Assert.ThrowsAsync<ClientException>(() => Manager().GetCvrInfoAsync(new CvrRequest { RequestId = "cvr-x", Cvr = 99999999 }))).StatusCode);
        }
    }
}

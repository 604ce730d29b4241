/*
 * Stand-in for the bank's payment API (not the real service), served over HTTPS on this machine
 * for SolneNor's tests and example. It answers the routes that ClientService calls, checks each
 * request's signature, and works on what it receives: the settings in bank.json, the receipt mails
 * in its receipt folder, and the payments and uploads it keeps in memory while it runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using BankApi;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using SolneNor.Models.V01;

var bank = new Bank("bank.json");
var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(kestrel => kestrel.ConfigureHttpsDefaults(https =>
    https.ServerCertificate = X509Certificate2.CreateFromPemFile(bank.Settings.Certificate, bank.Settings.CertificateKey)));
var app = builder.Build();

// Every route runs its work under one lock, so the kept payments and uploads stay consistent.
void Map(string method, string path, Func<HttpContext, Account, string, object> handle, bool payment = false) =>
    app.MapMethods("/" + path, new[] { method }, async context =>
    {
        var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
        object answer;
        lock (bank)
        {
            var account = bank.Authorize(context.Request, payment ? JsonConvert.DeserializeObject<PaymentRequest>(body) : null);
            answer = account == null ? 401 : handle(context, account, body);
        }
        if (answer is int status)
        {
            context.Response.StatusCode = status;
            return;
        }
        context.Response.ContentType = "application/json; charset=utf-8";
        await context.Response.WriteAsync(JsonConvert.SerializeObject(answer));
    });

T Body<T>(string body) => JsonConvert.DeserializeObject<T>(body);
string Query(HttpContext context, string name) => context.Request.Query[name].FirstOrDefault();
DateTime? QueryDate(HttpContext context, string name) =>
    Query(context, name) is string text ? DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal) : null;
bool Within(DateTime date, DateTime? from, DateTime? to) => (from == null || date >= from.Value.Date) && (to == null || date <= to.Value.Date);

PaymentAnswer Answer(KeptPayment kept) => new PaymentAnswer
{
    TransactionId = kept.TransactionId,
    PaymentId = kept.Transaction.PaymentId,
    EndToEndId = kept.EndToEndId,
    Status = kept.Status,
    Info = new PaymentInfo
    {
        Text = kept.Transaction.Text,
        Amounts = new PaymentInfoAmounts { Instructed = new PaymentInfoAmount { Amounts = (decimal)kept.Transaction.Amount, Currency = kept.Transaction.Currency } }
    }
};

PaymentResponse Response(Account account, string requestId, IEnumerable<PaymentAnswer> answers) => new PaymentResponse
{
    AccountId = account.Number,
    RequestId = requestId,
    TransactionId = Guid.NewGuid().ToString("N"),
    Time = DateTime.UtcNow,
    Answers = answers.ToList()
};

Map("POST", "payment", (context, account, body) =>
{
    var request = Body<PaymentRequest>(body);
    var answers = (request.Transactions ?? new PaymentTransaction[0]).Select(t =>
    {
        var error =
            string.IsNullOrEmpty(t.PaymentId) ? new PaymentResponseError { Code = "MissingPaymentId", Text = "Payment id is missing", Parameter = "paymentId" } :
            t.Amount <= 0 ? new PaymentResponseError { Code = "InvalidAmount", Text = "Amount must be above zero", Parameter = "amount" } :
            string.IsNullOrEmpty(t.Account) ? new PaymentResponseError { Code = "MissingAccount", Text = "Account is missing", Parameter = "account" } :
            string.IsNullOrEmpty(t.Currency) ? new PaymentResponseError { Code = "MissingCurrency", Text = "Currency is missing", Parameter = "currency" } :
            t.PaymentDate.Date < DateTime.Today ? new PaymentResponseError { Code = "InvalidPaymentDate", Text = "Payment date is before today", Parameter = "paymentDate" } :
            null;
        var kept = new KeptPayment { Account = account.Number, Transaction = t, Kept = DateTime.UtcNow, Status = error == null ? PaymentStatus.Accepted : PaymentStatus.Rejected };
        if (error != null)
            return new PaymentAnswer { PaymentId = t.PaymentId, Status = kept.Status, Info = Answer(kept).Info, Errors = new[] { error } };
        kept.TransactionId = Guid.NewGuid().ToString("N");
        kept.EndToEndId = "E2E" + kept.TransactionId.Substring(0, 16).ToUpper();
        bank.Payments.Add(kept);
        return Answer(kept);
    }).ToList();
    return Response(account, request.RequestId, answers);
}, payment: true);

Map("POST", "payment/cancel", (context, account, body) =>
{
    var request = Body<CancelRequest>(body);
    var answers = new List<PaymentAnswer>();
    void Cancel(string[] ids, Func<KeptPayment, string> idOf, Func<string, PaymentAnswer> notFound)
    {
        foreach (var id in ids ?? new string[0])
        {
            var kept = bank.Payments.Where(p => p.Account == account.Number && idOf(p) == id).ToList();
            if (kept.Count == 0)
                answers.Add(notFound(id));
            foreach (var payment in kept)
            {
                if (payment.Status == PaymentStatus.Accepted)
                    payment.Status = PaymentStatus.Rejected;
                answers.Add(Answer(payment));
            }
        }
    }
    Cancel(request.PaymentIds, p => p.Transaction.PaymentId, id => new PaymentAnswer { PaymentId = id, Status = PaymentStatus.NotFound });
    Cancel(request.EndToEndIds, p => p.EndToEndId, id => new PaymentAnswer { EndToEndId = id, Status = PaymentStatus.NotFound });
    return Response(account, request.RequestId, answers);
});

Map("POST", "status", (context, account, body) =>
{
    var request = Body<StatusRequest>(body);
    var found = bank.Payments.Where(p => p.Account == account.Number
        && (request.TransactionId == null || p.TransactionId == request.TransactionId)
        && (request.PaymentId == null || request.PaymentId.Contains(p.Transaction.PaymentId))
        && (request.EndToEndId == null || request.EndToEndId.Contains(p.EndToEndId))
        && (request.Status == null || request.Status == PaymentStatus.None || (p.Status & request.Status.Value) != 0)
        && Within(p.Transaction.PaymentDate.Date, request.From, request.To)
        && (request.Since == null || p.Kept >= request.Since.Value.ToUniversalTime()));
    return Response(account, request.RequestId, found.Select(Answer));
});

// The report's fields come in the query; its type is asked for as type=simple or type=full.
Map("GET", "report/account", (context, account, body) =>
{
    var request = new AccountReportRequest
    {
        RequestId = Query(context, "requestId"), From = QueryDate(context, "from"), To = QueryDate(context, "to"),
        State = Enum.Parse<AccountReportState>(Query(context, "state") ?? "None"),
        Type = Query(context, "type") == "full" ? AccountReportType.Full : AccountReportType.Simple
    };
    var codes = new AccountReportTransactionCodes { Domain = "PMNT", Family = "ICDT", SubFamily = "DMCT", Text = "Payment" };
    var booked = bank.Bookings(account).Where(b => Within(b.Payment.Transaction.PaymentDate.Date, request.From, request.To)).ToList();
    if (request.State.HasFlag(AccountReportState.New))
    {
        booked = booked.Where(b => !b.Payment.Reported).ToList();
        if (!request.State.HasFlag(AccountReportState.DontMarkeAsFetched))
            booked.ForEach(b => b.Payment.Reported = true);
    }
    var entries = booked.Select((b, i) => (Sequence: i + 1, Transaction: b.Payment.Transaction, Kept: b.Payment, Balance: b.Balance,
        Date: new AccountReportDate { Booking = b.Payment.Transaction.PaymentDate.Date, Value = b.Payment.Transaction.PaymentDate.Date })).ToList();
    AccountReportResponse response = request.Type == AccountReportType.Full
        ? new FullAccountReportResponse
        {
            Entries = entries.Select(e => new FullAccountReportEntry
            {
                Sequence = e.Sequence, EntryId = e.Sequence, Id = e.Kept.TransactionId, EndToEndId = e.Kept.EndToEndId, Date = e.Date,
                Type = "Debit", Text = e.Transaction.Text ?? "", TransactionCodes = codes,
                Amounts = new AccountReportEntryAmounts
                {
                    Amount = -(decimal)e.Transaction.Amount, Balance = (decimal)e.Balance, Currency = account.Currency,
                    InstructedAmount = (decimal)e.Transaction.Amount, InstructedCurrency = e.Transaction.Currency
                }
            }).ToList()
        }
        : new SimpleAccountReportResponse
        {
            Entries = entries.Select(e => new SimpleAccountReportEntry
            {
                Id = e.Kept.TransactionId, EndToEndId = e.Kept.EndToEndId, Date = e.Date, Sequence = e.Sequence,
                Amount = -e.Transaction.Amount, Balance = e.Balance, Text = e.Transaction.Text ?? "", TransactionCodes = codes,
                InstructedAmount = e.Transaction.Amount, InstructedCurrency = e.Transaction.Currency,
                CreditorAccount = e.Transaction.Account, CreditorText = e.Transaction.CreditorText, DebtorsPaymentId = e.Transaction.PaymentId
            }).ToList()
        };
    var now = DateTime.UtcNow;
    response.Account = account.Number;
    response.RequestId = request.RequestId;
    response.Created = now;
    response.Currency = account.Currency;
    response.Name = account.Owner;
    response.Owner = new AccountReportOwner { Name = account.Owner };
    response.Metadata = new ReportMetadata
    {
        Created = now, Expires = now.AddDays(1), EntryCount = entries.Count, LatestSyncTimestamp = now,
        FirstEntry = entries.Select(e => e.Date.Booking).DefaultIfEmpty().Min(), LastEntry = entries.Select(e => e.Date.Booking).DefaultIfEmpty().Max()
    };
    return response;
});

Map("GET", "report/balance", (context, account, body) =>
{
    var type = (AccountBalanceType)int.Parse(Query(context, "type") ?? "0");
    if (type == AccountBalanceType.None)
        type = AccountBalanceType.Opening | AccountBalanceType.Closing;
    var from = QueryDate(context, "date") ?? QueryDate(context, "from") ?? DateTime.Today;
    var to = QueryDate(context, "date") ?? QueryDate(context, "to") ?? (QueryDate(context, "from") == null ? from : DateTime.Today);
    var bookings = bank.Bookings(account);
    var entries = new List<AccountBalanceEntry>();
    for (var day = from.Date; day <= to.Date; day = day.AddDays(1))
    {
        var opening = account.OpeningBalance - bookings.Where(b => b.Payment.Transaction.PaymentDate.Date < day).Sum(b => b.Payment.Transaction.Amount);
        var closing = opening - bookings.Where(b => b.Payment.Transaction.PaymentDate.Date == day).Sum(b => b.Payment.Transaction.Amount);
        if (type.HasFlag(AccountBalanceType.Opening))
            entries.Add(new AccountBalanceEntry { Date = day, Type = AccountBalanceType.Opening, Amount = opening, Credit = account.Credit });
        if (type.HasFlag(AccountBalanceType.Closing))
            entries.Add(new AccountBalanceEntry { Date = day, Type = AccountBalanceType.Closing, Amount = closing, Credit = account.Credit });
    }
    return new AccountBalanceResponse { RequestId = Query(context, "requestId"), Account = account.Number, Currency = account.Currency, Type = type, Entries = entries };
});

Map("POST", "report/download", (context, account, body) =>
{
    var request = Body<AccountDownloadRequest>(body);
    var format = request.Format ?? "text/csv";
    var response = new AccountDownloadResponse
    {
        RequestId = request.RequestId, MessageId = Guid.NewGuid().ToString("N"), Format = format, Type = request.Type,
        From = request.From, To = request.To, Created = DateTime.UtcNow
    };
    var lines = bank.Bookings(account).Where(b => Within(b.Payment.Transaction.PaymentDate.Date, request.From, request.To)).Select(b =>
        string.Join(";", b.Payment.Transaction.PaymentDate.ToString("yyyy-MM-dd"), b.Payment.TransactionId, b.Payment.Transaction.PaymentId,
            (b.Payment.Transaction.Text ?? "").Replace(";", ","), (-b.Payment.Transaction.Amount).ToString("F2", CultureInfo.InvariantCulture),
            b.Balance.ToString("F2", CultureInfo.InvariantCulture), account.Currency));
    if (format != "text/csv")
    {
        response.Error = new AccountDownloadError { Code = "UnsupportedFormat", Message = $"Format '{format}' is not supported" };
        return response;
    }
    var text = string.Join("\n", new[] { "date;transId;paymentId;text;amount;balance;currency" }.Concat(lines)) + "\n";
    response.Documents = new[]
    {
        new AccountDownloadDocument { MessageId = response.MessageId, Format = format, Type = request.Type, From = request.From, To = request.To, Content = Encoding.UTF8.GetBytes(text) }
    };
    return response;
});

// A receipt is a mail file in the receipt folder: header lines, a blank line, then the body. Its
// id comes from its file name, so it stays the same from call to call.
List<(Guid Id, string File, Dictionary<string, string> Headers, string Body)> Receipts() =>
    Directory.GetFiles(bank.Settings.ReceiptFolder).OrderBy(f => f).Select(file =>
    {
        var text = File.ReadAllText(file).Replace("\r\n", "\n");
        var split = text.IndexOf("\n\n", StringComparison.Ordinal);
        var headers = text.Substring(0, split).Split('\n').Select(l => l.Split(':', 2))
            .ToDictionary(p => p[0].Trim(), p => p[1].Trim(), StringComparer.OrdinalIgnoreCase);
        return (new Guid(MD5.HashData(Encoding.UTF8.GetBytes(Path.GetFileName(file)))), file, headers, text.Substring(split + 2));
    }).ToList();

DateTime Received((Guid Id, string File, Dictionary<string, string> Headers, string Body) receipt) =>
    DateTime.Parse(receipt.Headers["Date"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);

ReceiptFileResponse Receipt(HttpContext context, (Guid Id, string File, Dictionary<string, string> Headers, string Body) receipt)
{
    bool Include(string flag) => Query(context, flag) == "true";
    return new ReceiptFileResponse
    {
        RequestId = Query(context, "requestId"), FileId = receipt.Id, FileName = Path.GetFileName(receipt.File), Type = receipt.Headers["Type"],
        ContentType = "message/rfc822", ContentLength = new FileInfo(receipt.File).Length,
        Content = Include("includeFile") ? File.ReadAllBytes(receipt.File) : null,
        Mail = Include("includeEmail") ? new ReceiptMailInfo { Sender = receipt.Headers["From"], Subject = receipt.Headers["Subject"], Body = new ReceiptMailBody { Text = receipt.Body } } : null,
        Data = Include("includeData")
            ? receipt.Body.Split('\n').Where(l => l.Contains(": ")).Select((l, i) => new ReceiptFileData
            {
                FieldId = i + 1, Name = l.Split(": ", 2)[0], Value = l.Split(": ", 2)[1], SearchValue = l.Split(": ", 2)[1].ToLowerInvariant()
            }).ToList()
            : null,
        TextSearch = Include("includeTextSearch") ? receipt.Body : null
    };
}

Map("GET", "receipt/list", (context, account, body) =>
{
    var from = QueryDate(context, "from");
    var to = QueryDate(context, "to");
    var type = Query(context, "type");
    var files = Receipts().Where(r => (from == null || Received(r) >= from) && (to == null || Received(r) <= to)
        && (type == null || string.Equals(type, r.Headers["Type"], StringComparison.OrdinalIgnoreCase))).Select(r =>
    {
        var file = Receipt(context, r);
        var url = $"https://{context.Request.Host}/receipt/file?fileId={r.Id:N}";
        return new ReceiptListItem
        {
            FileId = file.FileId, DownloadUrl = url + "&includeFile=true", ShowUrl = url, Received = Received(r), Type = file.Type,
            ContentType = file.ContentType, ContentLength = file.ContentLength, FileName = file.FileName, Mail = file.Mail, Data = file.Data, TextSearch = file.TextSearch
        };
    });
    return new ReceiptListResponse { RequestId = Query(context, "requestId"), Account = account.Number, Files = files.ToList() };
});

Map("GET", "receipt/file", (context, account, body) =>
{
    var found = Receipts().Where(r => Guid.TryParse(Query(context, "fileId"), out var id) && r.Id == id).ToList();
    return found.Count == 0 ? 404 : (object)Receipt(context, found[0]);
});

Map("GET", "utility/cvr", (context, account, body) =>
{
    var company = bank.Settings.Companies.FirstOrDefault(c => int.TryParse(Query(context, "cvr"), out var cvr) && c.Cvr == cvr);
    if (company == null)
        return 404;
    return new CvrResponse
    {
        RequestId = Query(context, "requestId"), Cvr = company.Cvr, Name = company.Name, Address = company.Address, PostalCode = company.PostalCode,
        City = company.City, Country = company.Country, Phone = company.Phone, Email = company.Email
    };
});

Map("POST", "utility/createlink", (context, account, body) =>
{
    var request = Body<LinkRequest>(body);
    if (string.IsNullOrEmpty(request.Url))
        return 400;
    var code = Convert.ToHexString(RandomNumberGenerator.GetBytes(request.LongLink ? 24 : 4)).ToLowerInvariant();
    return new LinkResponse { RequestId = request.RequestId, LinkUrl = $"https://{context.Request.Host}/l/{code}", Url = request.Url, Method = request.Method };
});

Map("POST", "direct/upload", (context, account, body) =>
{
    var request = Body<UploadRequest>(body);
    if (request.Content == null || request.Content.Length == 0)
        return new UploadResponse { RequestId = request.RequestId, Error = new DownloadError { Code = "NoContent", Message = "The document has no content" } };
    var kept = new KeptUpload { Account = account.Number, MessageId = Guid.NewGuid().ToString("N"), Document = request, Received = DateTime.UtcNow };
    bank.Uploads.Add(kept);
    return new UploadResponse { RequestId = request.RequestId, MessageId = kept.MessageId };
});

Map("POST", "direct/download", (context, account, body) =>
{
    var request = Body<DownloadRequest>(body);
    var documents = bank.Uploads.Where(u => u.Account == account.Number
        && (request.Type == null || u.Document.Type == request.Type) && (request.Format == null || u.Document.Format == request.Format)
        && (request.From == null || u.Received >= request.From.Value.ToUniversalTime()) && (request.To == null || u.Received <= request.To.Value.ToUniversalTime()))
        .Select(u => new DownloadDocument { MessageId = u.MessageId, Format = u.Document.Format, Type = u.Document.Type, Content = u.Document.Content });
    return new DownloadResponse
    {
        RequestId = request.RequestId, MessageId = Guid.NewGuid().ToString("N"), Format = request.Format, Type = request.Type,
        From = request.From, To = request.To, Documents = documents.ToList(), Created = DateTime.UtcNow
    };
});

await app.RunAsync();

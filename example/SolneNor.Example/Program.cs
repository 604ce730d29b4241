/*
 * Example: builds a payment of two transactions, submits it, prints the answers, then asks their
 * status and prints it. The host comes from SOLNENOR_HOST (stubs/run.sh sets it for the stand-in);
 * the credentials are the first account of the stand-in's bank.json.
 */
using System;
using System.Linq;
using SolneNor;
using SolneNor.Models.V01;

var host = Environment.GetEnvironmentVariable("SOLNENOR_HOST") ?? "localhost:5443";
using var manager = new SolneNorManager("TestErp", Guid.Parse("6f1c2b7e-3d4a-4e5f-9a8b-1c2d3e4f5a6b"), "1234", "0001234567", "hemmelig-1")
{
    ApiServiceHost = host
};

var request = new PaymentRequest { RequestId = $"example-{DateTime.UtcNow:yyyyMMddHHmmss}" };

var transfer = SimpleTransaction.AccountTransfer;
transfer.PaymentId = request.RequestId + "-1";
transfer.Amount = 1250.00;
transfer.BankRegistrationNumber = "4321";
transfer.AccountNumber = "12345678";
transfer.Text = "Invoice 1001";
request.AddAccountTransfer(transfer).AddCreditor("Bager Jensen I/S", "Søndergade 3", "8000", "Aarhus C");

var giro = SimpleTransaction.Fi71;
giro.PaymentId = request.RequestId + "-2";
giro.Amount = 399.95;
giro.Reference = "000000012345678";
giro.Account = "81234567";
request.AddFi71Transfer(giro);

var response = manager.SubmitPayment(request);
Console.WriteLine($"Payment request {response.RequestId} on account {response.AccountId}:");
foreach (var answer in response.Answers)
{
    var amount = answer.Info?.Amounts?.Instructed;
    Console.WriteLine($"  {answer.PaymentId}: {answer.Status} ({amount?.Amounts:F2} {amount?.Currency}), transaction {answer.TransactionId}");
}

var status = manager.GetStatus(new StatusRequest
{
    RequestId = request.RequestId + "-status",
    PaymentId = request.Transactions.Select(t => t.PaymentId).ToArray()
});
Console.WriteLine("Status:");
foreach (var answer in status.Answers)
{
    Console.WriteLine($"  {answer.PaymentId}: {answer.Status}, end-to-end id {answer.EndToEndId}");
}

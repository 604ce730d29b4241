/*
 * Wraps a remote payment and account service behind one manager object. Each public call picks the
 * credentials to use, checks them and usually the request, then hands the request to a short-lived
 * ClientService pointed at ApiServiceHost with RequestTimeout. The manager's own
 * AuthenticationParams act as the default and are never reassigned after construction, and a
 * per-call userSecret is applied through a fresh copy of the credentials. Every operation has an
 * *Async form that returns the client's Task, and most also have a blocking form that runs the
 * async one on the thread pool and waits. The private Validate* helpers throw on the first problem
 * they find, so the order of checks decides which error a caller sees.
 */
using SolneNor.Api;
using SolneNor.Api.Security;
using SolneNor.Models.V01;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Linq;

namespace SolneNor
{
    /// <summary>
    /// Holds only configuration: host, timeout and default credentials. It keeps no client between
    /// calls, since every operation opens and disposes its own ClientService.
    /// </summary>
    public class SolneNorManager : IDisposable
    {
        /// <summary>
        /// Sets the default host and timeout but leaves AuthenticationParams null. With this
        /// constructor, callers must pass credentials on each call, or the methods that validate
        /// credentials throw "Authentication params is null".
        /// </summary>
        public SolneNorManager()
        {
            ApiServiceHost = "api.solnenor.example";
            // Both values are read on each call rather than captured, so changing ApiServiceHost
            // or RequestTimeout after construction affects every later request.
            RequestTimeout = ClientService.DefaultTimeout;

        }

        /// <summary>
        /// Builds the default credentials from their parts. The secret is stored on this object
        /// only as the result of userSecret.ToHash().
        /// </summary>
        public SolneNorManager(string erpName, Guid erpKey, string regId, string accountId, string userSecret = null) : this()
        {
            AuthenticationParams = new AuthenticationParams
            {
                ErpName = erpName,
                ErpKey = erpKey,
                RegId = regId,
                AccountId = accountId,
                UserSecretToken = userSecret.ToHash()
            };
        }

        /// <summary>
        /// Unlike the per-call path, this writes the hashed secret into the caller's own
        /// authenticationParams instance, so anyone else holding that object sees the change. An
        /// empty but non-null userSecret is hashed here, whereas the per-call methods skip empty
        /// secrets.
        /// </summary>
        public SolneNorManager(AuthenticationParams authenticationParams, string userSecret = null)
            : this()
        {
            if (authenticationParams != null && userSecret != null)
            {
                authenticationParams.UserSecretToken = userSecret.ToHash();
            }

            // The object is kept by reference, not copied, so later changes the caller makes to it
            // are seen by every call that falls back to the defaults.
            AuthenticationParams = authenticationParams;
        }

        /// <summary>
        /// Get-only and set once by a constructor. The public methods use it whenever their
        /// authenticationParams argument is null.
        /// </summary>
        public AuthenticationParams AuthenticationParams { get; }

        public string ApiServiceHost { get; set; }

        /// <summary>
        /// Passed unchanged to every ClientService request; ClientService supplies its default
        /// value and decides what it means.
        /// </summary>
        public int RequestTimeout { get; set; }

        #region === Payment ===

        /// <summary>
        /// The credentials and then the request are checked (ValidatePaymentRequest) before it is
        /// sent.
        /// </summary>
        public Task<PaymentResponse> SubmitPaymentAsync(PaymentRequest paymentRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            // A null argument means "use the manager's defaults". A non-null one replaces them
            // entirely for this call, with no field-by-field merge.
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            // Credentials are checked before the request, so when both are bad the credentials
            // error wins. Because the method is not async, these exceptions reach the caller
            // directly instead of being stored in a returned Task.
            ValidateAuthenticationParams(authenticationParams);
            ValidatePaymentRequest(paymentRequest);

            // PaymentInternal builds its copy from these already-validated params, so the ERP and
            // account checks still hold for what is sent.
            return PaymentInternal(paymentRequest, authenticationParams, userSecret);
        }

        /// <summary>
        /// This overload sends raw JSON as given. No PaymentRequest validation runs; a non-empty
        /// userSecret is applied to the credentials as in the other calls.
        /// </summary>
        public Task<PaymentResponse> SubmitPaymentAsync(string paymentJson, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);

            // The secret is applied inline here rather than through PaymentInternal, producing the
            // same kind of copy that WithUserSecret builds.
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            // A client is created for this call with the chosen credentials and disposed when the
            // using block exits. Host is assigned before the request is started so it targets
            // ApiServiceHost.
            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.PostPayment(paymentJson, RequestTimeout);
            }
        }

        /// <summary>
        /// Blocking form: Task.Run unwraps the Task&lt;PaymentResponse&gt; returned by the lambda,
        /// and the calling thread waits for it. Any failure, including a validation exception
        /// thrown inside the lambda, arrives wrapped in an AggregateException rather than as its
        /// original type.
        /// </summary>
        public PaymentResponse SubmitPayment(PaymentRequest paymentRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => SubmitPaymentAsync(paymentRequest, authenticationParams, userSecret));
            // With a single task, Task.WaitAll waits like task.Wait(). Both throw
            // AggregateException if the task faults, before task.Result is ever read.
            Task.WaitAll(task);
            return task.Result;
        }

        #endregion

        #region === Status ===

        /// <summary>
        /// Falls back to the default credentials if none are given, checks credentials and then the
        /// request synchronously, and lets StatusInternal send the StatusRequest.
        /// </summary>
        public Task<PaymentResponse> GetStatusAsync(StatusRequest statusRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);
            ValidateStatusRequest(statusRequest);

            return StatusInternal(statusRequest, authenticationParams, userSecret);
        }

        /// <summary>
        /// Blocks like SubmitPayment, so failures surface as AggregateException.
        /// </summary>
        public PaymentResponse GetStatus(StatusRequest statusRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => GetStatusAsync(statusRequest, authenticationParams, userSecret));
            Task.WaitAll(task);
            return task.Result;
        }

        #endregion

        #region === Cancel ===

        /// <summary>
        /// Checks credentials, then the CancelRequest (non-null, non-empty RequestId), before
        /// CancelInternal sends it.
        /// </summary>
        public Task<PaymentResponse> CancelPaymentAsync(CancelRequest cancelRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);
            ValidateCancelRequest(cancelRequest);

            return CancelInternal(cancelRequest, authenticationParams, userSecret);
        }

        public PaymentResponse CancelPayment(CancelRequest cancelRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => CancelPaymentAsync(cancelRequest, authenticationParams, userSecret));
            Task.WaitAll(task);
            return task.Result;
        }

        #endregion

        #region === AccountReport ===

        /// <summary>
        /// TResponse is chosen by the caller and passed straight to ClientService.GetAccountReport,
        /// which decides how the reply becomes that type. Validation may change the request's Type
        /// before it is sent.
        /// </summary>
        public Task<TResponse> GetAccountReportAsync<TResponse>(AccountReportRequest accountReportRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);
            // Runs only after the credentials pass, so if the credentials are rejected the
            // request's Type is left untouched.
            ValidateAccountReportRequest(accountReportRequest);

            return AccountReportInternal<TResponse>(accountReportRequest, authenticationParams, userSecret);
        }

        /// <summary>
        /// The type argument must be written explicitly, because TResponse appears only in the
        /// return type and cannot be inferred from the arguments.
        /// </summary>
        public TResponse GetAccountReport<TResponse>(AccountReportRequest accountReportRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => GetAccountReportAsync<TResponse>(accountReportRequest, authenticationParams, userSecret));
            Task.WaitAll(task);
            return task.Result;
        }

        #endregion

        #region === AccountBalance ===

        /// <summary>
        /// Requires a non-null request with a RequestId, in addition to valid credentials, before
        /// the balance call is made.
        /// </summary>
        public Task<AccountBalanceResponse> GetAccountBalanceAsync(AccountBalanceRequest accountBalanceRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);
            ValidateAccountBalanceRequest(accountBalanceRequest);

            return AccountBalanceInternal(accountBalanceRequest, authenticationParams, userSecret);
        }

        public AccountBalanceResponse GetAccountBalance(AccountBalanceRequest accountBalanceRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => GetAccountBalanceAsync(accountBalanceRequest, authenticationParams, userSecret));
            Task.WaitAll(task);
            return task.Result;
        }

        #endregion

        #region === AccountDownload ===

        /// <summary>
        /// Applies the same checks as the balance call, here to an AccountDownloadRequest.
        /// </summary>
        public Task<AccountDownloadResponse> GetAccountDownloadAsync(AccountDownloadRequest accountDownloadRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);
            ValidateAccountDownloadRequest(accountDownloadRequest);

            return AccountDownloadInternal(accountDownloadRequest, authenticationParams, userSecret);
        }

        public AccountDownloadResponse GetAccountDownload(AccountDownloadRequest accountDownloadRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => GetAccountDownloadAsync(accountDownloadRequest, authenticationParams, userSecret));
            Task.WaitAll(task);
            return task.Result;
        }

        #endregion

        #region === ReceiptList ===

        /// <summary>
        /// Only the credentials are validated here. The ReceiptListRequest is passed on as given,
        /// with no request check in this class.
        /// </summary>
        public Task<ReceiptListResponse> GetReceiptListAsync(ReceiptListRequest receiptListRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);

            return ReceiptListInternal(receiptListRequest, authenticationParams, userSecret);
        }

        public ReceiptListResponse GetReceiptList(ReceiptListRequest receiptListRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => GetReceiptListAsync(receiptListRequest, authenticationParams, userSecret));
            // task.Wait() behaves like Task.WaitAll with one task: a fault is rethrown as
            // AggregateException.
            task.Wait();
            return task.Result;
        }

        #endregion

        #region === ReceiptFile ===

        /// <summary>
        /// As with the receipt list, only the credentials are checked; the ReceiptFileRequest is
        /// not validated in this class.
        /// </summary>
        public Task<ReceiptFileResponse> GetReceiptFileAsync(ReceiptFileRequest receiptFileRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);

            return ReceiptFileInternal(receiptFileRequest, authenticationParams, userSecret);
        }

        public ReceiptFileResponse GetReceiptFile(ReceiptFileRequest receiptFileRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => GetReceiptFileAsync(receiptFileRequest, authenticationParams, userSecret));
            task.Wait();
            return task.Result;
        }

        #endregion

        #region === CvrInfo ===

        /// <summary>
        /// Neither credentials nor request are validated on this path. Whatever params were chosen
        /// go to CvrInfoInternal as they are.
        /// </summary>
        public Task<CvrResponse> GetCvrInfoAsync(CvrRequest cvrRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            return CvrInfoInternal(cvrRequest, authenticationParams, userSecret);
        }

        public CvrResponse GetCvrInfo(CvrRequest cvrRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => GetCvrInfoAsync(cvrRequest, authenticationParams, userSecret));
            task.Wait();
            return task.Result;
        }

        #endregion

        #region === Authorization ===

        /// <summary>
        /// As with the CVR lookup, no validation runs; the link request and the chosen credentials
        /// go straight to CreateLinkInternal.
        /// </summary>
        public Task<LinkResponse> CreateLinkAsync(LinkRequest linkRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            return CreateLinkInternal(linkRequest, authenticationParams, userSecret);
        }

        public LinkResponse CreateLink(LinkRequest linkRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            var task = Task.Run(() => CreateLinkAsync(linkRequest, authenticationParams, userSecret));
            task.Wait();
            return task.Result;
        }

        #endregion

        #region === Upload ===

        /// <summary>
        /// Credentials are validated, but the UploadRequest is passed on unchecked.
        /// </summary>
        public Task<UploadResponse> UploadAsync(UploadRequest uploadRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);

            return UploadInternal(uploadRequest, authenticationParams, userSecret);
        }

        #endregion

        #region === Download ===

        /// <summary>
        /// Like upload: credentials are checked, and the DownloadRequest is sent as given through
        /// DownloadInternal.
        /// </summary>
        public Task<DownloadResponse> DownloadAsync(DownloadRequest downloadRequest, AuthenticationParams authenticationParams = null, string userSecret = null)
        {
            if (authenticationParams == null)
            {
                authenticationParams = AuthenticationParams;
            }

            ValidateAuthenticationParams(authenticationParams);

            return DownloadInternal(downloadRequest, authenticationParams, userSecret);
        }

        #endregion

        /// <summary>
        /// Empty because each call already disposes its ClientService in its own using block, so
        /// the manager keeps no client to release.
        /// </summary>
        public void Dispose()
        {
        }

        #region private methods

        #region === Payment ===

        /// <summary>
        /// A non-empty userSecret is used for this call alone, through a copy of the supplied
        /// params, so neither the caller's object nor the manager's own AuthenticationParams
        /// changes. All the other *Internal methods follow this same pattern.
        /// </summary>
        private Task<PaymentResponse> PaymentInternal(PaymentRequest paymentRequest, AuthenticationParams authenticationParams, string userSecret = null)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.PostPayment(paymentRequest, RequestTimeout);
            }
        }

        #endregion

        #region === Cancel ===

        /// <summary>
        /// Applies a non-empty userSecret through a copy, then posts the cancel through a client
        /// built for this call.
        /// </summary>
        private Task<PaymentResponse> CancelInternal(CancelRequest cancelRequest, AuthenticationParams authenticationParams, string userSecret = null)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.PostCancel(cancelRequest, RequestTimeout);
            }
        }
        #endregion

        #region === Status ===

        /// <summary>
        /// Sends a StatusRequest through ClientService.GetStatus, handling the secret the same way
        /// as PaymentInternal.
        /// </summary>
        private Task<PaymentResponse> StatusInternal(StatusRequest statusRequest, AuthenticationParams authenticationParams, string userSecret)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.GetStatus(statusRequest, RequestTimeout);
            }
        }

        /// <summary>
        /// Overload for StatusRequest2 that goes through PostStatus instead of GetStatus. It runs
        /// no request validation of its own.
        /// </summary>
        private Task<PaymentResponse> StatusInternal(StatusRequest2 statusRequest, AuthenticationParams authenticationParams, string userSecret)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.PostStatus(statusRequest, RequestTimeout);
            }
        }

        #endregion

        #region === AccountReport ===

        /// <summary>
        /// Forwards the caller's TResponse to the client unchanged; a per-call secret is handled by
        /// copy, as for payments.
        /// </summary>
        private Task<TResponse> AccountReportInternal<TResponse>(AccountReportRequest accountReportRequest, AuthenticationParams authenticationParams, string userSecret)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.GetAccountReport<TResponse>(accountReportRequest, RequestTimeout);
            }
        }
        #endregion

        #region === AccountBalance ===

        /// <summary>
        /// Sends the balance request through ClientService.GetAccountBalance after any per-call
        /// secret is applied.
        /// </summary>
        private Task<AccountBalanceResponse> AccountBalanceInternal(AccountBalanceRequest accountBalanceRequest, AuthenticationParams authenticationParams, string userSecret)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.GetAccountBalance(accountBalanceRequest, RequestTimeout);
            }
        }
        #endregion

        #region === AccountDownload ===

        /// <summary>
        /// Sends the download request through ClientService.GetAccountDownload, using a copied
        /// credential object when a secret is given.
        /// </summary>
        private Task<AccountDownloadResponse> AccountDownloadInternal(AccountDownloadRequest accountDownloadRequest, AuthenticationParams authenticationParams, string userSecret)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.GetAccountDownload(accountDownloadRequest, RequestTimeout);
            }
        }
        #endregion

        #region === ReceiptList ===

        /// <summary>
        /// The request may be unvalidated here, since GetReceiptListAsync checks only credentials.
        /// </summary>
        private Task<ReceiptListResponse> ReceiptListInternal(ReceiptListRequest receiptListRequest, AuthenticationParams authenticationParams, string userSecret)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.GetReceiptList(receiptListRequest, RequestTimeout);
            }
        }

        #endregion

        #region === ReceiptFile ===

        /// <summary>
        /// Receipt file requests reach ClientService.GetReceiptFile without any request check in
        /// this class.
        /// </summary>
        private Task<ReceiptFileResponse> ReceiptFileInternal(ReceiptFileRequest receiptFileRequest, AuthenticationParams authenticationParams, string userSecret)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.GetReceiptFile(receiptFileRequest, RequestTimeout);
            }
        }

        #endregion

        #region === CvrInfo ===

        /// <summary>
        /// Reached without any prior validation, so authenticationParams may be whatever the caller
        /// or the defaults supplied.
        /// </summary>
        private Task<CvrResponse> CvrInfoInternal(CvrRequest cvrRequest, AuthenticationParams authenticationParams, string userSecret)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.GetCvrInfo(cvrRequest, RequestTimeout);
            }
        }

        #endregion

        #region === Authorization ===

        /// <summary>
        /// Like the CVR path, this is reached without validation and forwards the link request
        /// through ClientService.CreateLink.
        /// </summary>
        private Task<LinkResponse> CreateLinkInternal(LinkRequest linkRequest, AuthenticationParams authenticationParams, string userSecret)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.CreateLink(linkRequest, RequestTimeout);
            }
        }

        #endregion

        #region === Upload ===

        /// <summary>
        /// Posts the upload through ClientService.PostUpload with this manager's host and timeout.
        /// </summary>
        private Task<UploadResponse> UploadInternal(UploadRequest uploadRequest, AuthenticationParams authenticationParams, string userSecret = null)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.PostUpload(uploadRequest, RequestTimeout);
            }
        }

        #endregion

        #region === Download ===

        /// <summary>
        /// Posts the download through ClientService.PostDownload with this manager's host and
        /// timeout.
        /// </summary>
        private Task<DownloadResponse> DownloadInternal(DownloadRequest downloadRequest, AuthenticationParams authenticationParams, string userSecret = null)
        {
            if (userSecret.IsNotNullOrEmpty())
            {
                authenticationParams = WithUserSecret(authenticationParams, userSecret);
            }

            using (ClientService client = new ClientService(authenticationParams))
            {
                client.Host = ApiServiceHost;
                return client.PostDownload(downloadRequest, RequestTimeout);
            }
        }

        #endregion

        /// <summary>
        /// Builds a new AuthenticationParams with the identity fields copied and only the secret
        /// replaced by userSecret.ToHash(), leaving the input object unchanged. Only the six listed
        /// properties are carried over, so any property added to AuthenticationParams must also be
        /// copied here, or it is dropped whenever a per-call secret is used.
        /// </summary>
        private static AuthenticationParams WithUserSecret(AuthenticationParams authenticationParams, string userSecret)
        {
            return new AuthenticationParams
            {
                ErpName = authenticationParams.ErpName,
                ErpKey = authenticationParams.ErpKey,
                RegId = authenticationParams.RegId,
                AccountId = authenticationParams.AccountId,
                Iban = authenticationParams.Iban,
                UserName = authenticationParams.UserName,
                UserSecretToken = userSecret.ToHash()
            };
        }

        #region === Payment Validation===

        /// <summary>
        /// SubmitPaymentAsync calls this validator. A null Transactions collection would throw from
        /// the foreach rather than produce a message.
        /// </summary>
        private static void ValidatePaymentRequest(PaymentRequest paymentRequest)
        {
            if (paymentRequest == null)
            {
                throw new NullReferenceException("Payment request is null");
            }

            if (paymentRequest.RequestId.IsNullOrEmpty())
            {
                throw new NullReferenceException("Request ID is null or missing");
            }

            // An empty Transactions collection passes without any per-transaction check.
            foreach (PaymentTransaction paymentTransaction in paymentRequest.Transactions)
            {
                ValidatePaymentTransaction(paymentTransaction);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure. A null entry gives
        /// NullReferenceException, while a missing PaymentId, a non-positive Amount or a missing
        /// Account gives InvalidDataException.
        /// </summary>
        private static void ValidatePaymentTransaction(PaymentTransaction paymentTransaction)
        {
            if (paymentTransaction == null)
            {
                throw new NullReferenceException("Payment transaction is null");
            }

            if (paymentTransaction.PaymentId.IsNullOrEmpty())
            {
                throw new InvalidDataException("Payment ID is missing");
            }

            // Zero and negative amounts are rejected alike: 0 and -5 both fail, while 1 passes.
            if (paymentTransaction.Amount <= 0)
            {
                throw new InvalidDataException("Amount is zero or less");
            }

            if (paymentTransaction.Account.IsNullOrEmpty())
            {
                throw new InvalidDataException("Account is missing");
            }
        }
        #endregion

        #region === Cancel Validation ===

        /// <summary>
        /// Requires a cancel request with a non-empty RequestId; nothing else on it is checked.
        /// </summary>
        private static void ValidateCancelRequest(CancelRequest cancelRequest)
        {
            if (cancelRequest == null)
            {
                throw new NullReferenceException("Cancel request is null");
            }

            if (cancelRequest.RequestId.IsNullOrEmpty())
            {
                throw new NullReferenceException("Request ID is invalid");
            }
        }
        #endregion

        #region === Status Validation ===

        /// <summary>
        /// Status requests need only to be non-null and carry a non-empty RequestId.
        /// </summary>
        private static void ValidateStatusRequest(StatusRequest statusRequest)
        {
            if (statusRequest == null)
            {
                throw new NullReferenceException("Status request is null");
            }

            if (statusRequest.RequestId.IsNullOrEmpty())
            {
                throw new NullReferenceException("Request ID is invalid");
            }
        }
        #endregion

        #region === AccountReport Validation ===

        /// <summary>
        /// The RequestId check comes before the Type fix-up, so a request without an ID is rejected
        /// unchanged.
        /// </summary>
        private static void ValidateAccountReportRequest(AccountReportRequest accountReportRequest)
        {
            if (accountReportRequest == null)
            {
                throw new NullReferenceException("Account report request is null");
            }

            if (accountReportRequest.RequestId.IsNullOrEmpty())
            {
                throw new NullReferenceException("Request ID is invalid");
            }

            // Validation also normalizes the request: a None report type is changed in place
            // to Simple on the caller's object before sending.
            if (accountReportRequest.Type == AccountReportType.None)
            {
                accountReportRequest.Type = AccountReportType.Simple;
            }
        }
        #endregion

        #region === AccountBalance Validation ===

        /// <summary>
        /// Checks only that the balance request exists and carries a RequestId.
        /// </summary>
        private static void ValidateAccountBalanceRequest(AccountBalanceRequest accountBalanceRequest)
        {
            if (accountBalanceRequest == null)
            {
                throw new NullReferenceException("Account balance request is null");
            }

            if (accountBalanceRequest.RequestId.IsNullOrEmpty())
            {
                throw new NullReferenceException("Request ID is invalid");
            }
        }
        #endregion

        #region === AccountDownload Validation ===

        /// <summary>
        /// Checks only that the download request exists and carries a RequestId.
        /// </summary>
        private static void ValidateAccountDownloadRequest(AccountDownloadRequest accountDownloadRequest)
        {
            if (accountDownloadRequest == null)
            {
                throw new NullReferenceException("Account download request is null");
            }

            if (accountDownloadRequest.RequestId.IsNullOrEmpty())
            {
                throw new NullReferenceException("Request ID is invalid");
            }
        }
        #endregion

        #region === Authentication Validation ===

        /// <summary>
        /// Checks in order: null params, empty ErpName, default ErpKey, then the combined account
        /// number, throwing on the first failure. A null object throws NullReferenceException,
        /// while a missing or malformed part throws ArgumentException.
        /// </summary>
        private static void ValidateAuthenticationParams(AuthenticationParams authenticationParams)
        {
            if (authenticationParams == null)
            {
                throw new NullReferenceException("Authentication params is null");
            }

            if (string.IsNullOrEmpty(authenticationParams.ErpName))
            {
                throw new ArgumentException("ERP name is missing");
            }
            // default(Guid) is rejected as a missing key.
            if (authenticationParams.ErpKey == default)
            {
                throw new ArgumentException("ERP key is missing");
            }

            // Null parts are treated as empty and then padded like any other short value.
            var regId = authenticationParams.RegId ?? string.Empty;
            var accountId = authenticationParams.AccountId ?? string.Empty;
            // PadLeft only lengthens and never truncates. RegId "12" with AccountId "3456789"
            // gives "0012" + "0003456789" = "00120003456789", 14 characters, which is accepted. A
            // five-character RegId yields at least 15 characters and is rejected however short
            // AccountId is, so RegId must be at most 4 characters and AccountId at most 10.
            var account = regId.PadLeft(4, '0');
            account += accountId.PadLeft(10, '0');
            // char.IsNumber accepts any Unicode number character, not only '0' to '9'. The error
            // message shows the padded value, not the raw RegId and AccountId.
            if (account.Length != 14 || !account.All(char.IsNumber))
            {
                throw new ArgumentException($"Account '{account}' is invalid");
            }
        }
        #endregion

        #endregion
    }
}

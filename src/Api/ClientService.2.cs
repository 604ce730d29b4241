/*
 * Sends signed requests to a payment web API over HTTPS and turns the replies into response
 * models. Each public method passes its request object to DoRequest, which works on a thread-pool
 * thread. There it picks the endpoint path, HTTP method and authentication header from the
 * request's runtime type, serializes the body as JSON or XML according to ContentType, builds a
 * query string for GET calls and parses the reply. The string overload of PostPayment follows the
 * same path inline and asynchronously, and it sends the caller's JSON unchanged. Host, ContentType
 * and the constructor's AuthenticationParams are shared by every call, and a reply outside 2xx, or
 * no reply at all, ends in a ClientException.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using SolneNor.Api.Security;
using SolneNor.Models.V01;
using Newtonsoft.Json;

namespace SolneNor.Api
{
    /// <summary>
    /// SolneNor Client Service class
    /// </summary>
    internal sealed class ClientService : IDisposable
    {
        /// <summary>
        /// JSON content type
        /// </summary>
        public const string JsonContentType = "application/json";

        /// <summary>
        /// XML Content type
        /// </summary>
        public const string XmlContentType = "text/xml";

        /// <summary>
        /// Standard (default) host for api
        /// </summary>
        public const string DefaultHost = "api.payhub.example";

        /// <summary>
        /// Standard content type
        /// </summary>
        public const string DefaultContentType = JsonContentType;

        /// <summary>
        /// Standard timeout
        /// </summary>
        public const int DefaultTimeout = 480000; // 8 minutes (480 seconds)

        /// <summary>
        /// Constructor
        /// </summary>
        public ClientService()
        {
            // This constructor leaves AuthenticationParams null, so whatever the authentication
            // helper does with null params applies to every request sent from this instance.
            Host = DefaultHost;
            ContentType = DefaultContentType;
        }

        /// <summary>
        /// Constructor (using authentication params)
        /// </summary>
        /// <param name="authenticationParams">Authentication Params</param>
        public ClientService(AuthenticationParams authenticationParams)
        {
            // The params can only be set here, because the property has no setter, and every later
            // call signs its request with them.
            AuthenticationParams = authenticationParams;
            Host = DefaultHost;
            ContentType = DefaultContentType;
        }

        /// <summary>
        /// These are read once per call and handed to AuthenticationHelper together with the
        /// request to build the Authorization header.
        /// </summary>
        public AuthenticationParams AuthenticationParams { get; }

        /// <summary>
        /// Setting this to null makes calls fall back to DefaultHost, because every URI is built
        /// with Host ?? DefaultHost.
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// DoRequest accepts only JsonContentType or XmlContentType here, with null treated as
        /// JSON, and any other value faults the returned task. This overload of PostPayment always
        /// sends JSON and ignores this property.
        /// </summary>
        public string ContentType { get; set; }

        public async Task<PaymentResponse> PostPayment(string requestJson, int timeout = DefaultTimeout)
        {
            // The IsNullOrEmpty extension treats an empty string the same as null, so both are
            // rejected before any network work.
            if (requestJson.IsNullOrEmpty())
                throw new ArgumentNullException("request");

            var authenticationParams = AuthenticationParams;
            // The JSON is deserialized only to give the helper a typed PaymentRequest to sign; the
            // body sent later is the caller's original string, byte for byte. The helper also
            // returns localId, which becomes the X-BiAuthId header.
            var authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                JsonConvert.DeserializeObject<PaymentRequest>(requestJson),
                authenticationParams, out var localId);
            var uri = $"https://{Host ?? DefaultHost}/payment";

            // ReSharper disable once PossibleNullReferenceException
            var httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(uri));
            // Both headers come from the same helper call, so the signature and the id stay paired
            // for this request.
            httpRequest.Headers.Add("Authorization", authenticationHeader);
            httpRequest.Headers.Add("X-BiAuthId", localId);
            httpRequest.ContentType = $"{JsonContentType};charset=utf-8";
            httpRequest.Accept = $"{JsonContentType}";
            httpRequest.Method = "POST";
            // The overall Timeout gets 15 seconds more than the read/write timeout; with the
            // default of 480000 ms the request may take up to 495000 ms.
            httpRequest.ReadWriteTimeout = timeout;
            httpRequest.Timeout = timeout + 15000;

            // The body must be fully written and the writer flushed and disposed before the
            // response is requested, otherwise the server may see a truncated payload.
            using (var stream = httpRequest.GetRequestStream())
            using (var sw = new StreamWriter(stream, Encoding.UTF8))
            {
                // ReSharper disable once PossibleNullReferenceException
                await sw.WriteAsync(requestJson);
                await sw.FlushAsync();
            }

            // These stay 0 and empty when no HTTP response arrives, so the ClientException below
            // reports status 0.
            var statusCode = 0;
            var statusMessage = string.Empty;

            // GetHttpResponseAsync also returns the response carried by a WebException, which is
            // how 4xx and 5xx replies reach the status check instead of escaping as exceptions.
            using (var httpResponse = await GetHttpResponseAsync(httpRequest))
            {
                if (httpResponse?.StatusCode != null)
                {
                    statusCode = (int) httpResponse.StatusCode;
                    statusMessage = httpResponse.StatusDescription;

                    // Only 2xx codes are parsed as a PaymentResponse. Other codes, such as 404,
                    // fall through to the ClientException with the server's status description.
                    if (statusCode >= 200 && statusCode < 300)
                    {
                        string jsonResponse = null;
                        using (var stream = httpResponse.GetResponseStream())
                        {
                            if (stream != null)
                                using (var sr = new StreamReader(stream))
                                {
                                    jsonResponse = await sr.ReadToEndAsync();
                                }
                        }
                        return JsonConvert.DeserializeObject<PaymentResponse>(jsonResponse);
                    }
                }
            }
            // This is reached for a null response, for a non-2xx status, or after leaving the
            // using block without returning.
            throw new ClientException(statusCode, statusMessage);
        }

        /// <summary>
        /// The null check here throws right away to the caller; without it, the same check in
        /// DoRequest would also throw synchronously, because it runs before Task.Run.
        /// </summary>
        public Task<PaymentResponse> PostPayment(PaymentRequest request, int timeout = DefaultTimeout)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            return DoRequest<PaymentRequest, PaymentResponse>("POST", request, timeout);
        }

        /// <summary>
        /// The CancelRequest branch in DoRequest forces POST to the payment/cancel path whatever
        /// method is passed.
        /// </summary>
        public Task<PaymentResponse> PostCancel(CancelRequest request, int timeout = DefaultTimeout)
        {
            if (request == null) 
                throw new ArgumentNullException(nameof(request));

            return DoRequest<CancelRequest, PaymentResponse>("POST", request, timeout);
        }

        /// <summary>
        /// The StatusRequest branch does not change the method, so the POST passed here is kept and
        /// the request is sent as a serialized body to the status path.
        /// </summary>
        public Task<PaymentResponse> GetStatus(StatusRequest request, int timeout = DefaultTimeout)
        {
            return DoRequest<StatusRequest, PaymentResponse>("POST", request, timeout);
        }

        /// <summary>
        /// StatusRequest2 is matched by none of DoRequest's type branches unless it derives from
        /// one of them. Otherwise it goes to the host root with the default "Basic " header and an
        /// empty X-BiAuthId.
        /// </summary>
        public Task<PaymentResponse> PostStatus(StatusRequest2 request, int timeout = DefaultTimeout)
        {
            return DoRequest<StatusRequest2, PaymentResponse>("POST", request, timeout);
        }

        /// <summary>
        /// The AccountReportRequest branch keeps the GET passed here, so the request travels in the
        /// query string and not in a body.
        /// </summary>
        public Task<AccountReportResponse> GetAccountReport(AccountReportRequest request, int timeout = DefaultTimeout)
        {
            return DoRequest<AccountReportRequest, AccountReportResponse>("GET", request, timeout);
        }

        /// <summary>
        /// The requested TResponse also drives the query: SimpleAccountReportResponse adds
        /// type=simple and FullAccountReportResponse adds type=full. Any other type sends no type
        /// argument.
        /// </summary>
        public Task<TResponse> GetAccountReport<TResponse>(AccountReportRequest request, int timeout = DefaultTimeout)
        {
            return DoRequest<AccountReportRequest, TResponse>("GET", request, timeout);
        }

        public Task<AccountBalanceResponse> GetAccountBalance(AccountBalanceRequest request, int timeout = DefaultTimeout)
        {
            return DoRequest<AccountBalanceRequest, AccountBalanceResponse>("GET", request, timeout);
        }

        /// <summary>
        /// POST is kept because the AccountDownloadRequest branch does not set a method.
        /// </summary>
        public Task<AccountDownloadResponse> GetAccountDownload(AccountDownloadRequest request, int timeout = DefaultTimeout)
        {
            return DoRequest<AccountDownloadRequest, AccountDownloadResponse>("POST", request, timeout);
        }

        public Task<ReceiptListResponse> GetReceiptList(ReceiptListRequest request, int timeout = DefaultTimeout)
        {
            return DoRequest<ReceiptListRequest, ReceiptListResponse>("GET", request, timeout);
        }

        public Task<ReceiptFileResponse> GetReceiptFile(ReceiptFileRequest request, int timeout = DefaultTimeout)
        {
            return DoRequest<ReceiptFileRequest, ReceiptFileResponse>("GET", request, timeout);
        }

        public Task<CvrResponse> GetCvrInfo(CvrRequest request, int timeout = DefaultTimeout)
        {
            return DoRequest<CvrRequest, CvrResponse>("GET", request, timeout);
        }

        /// <summary>
        /// Although GET is passed here, the LinkRequest branch overrides it to POST, so the request
        /// is sent as a body to utility/createlink.
        /// </summary>
        public Task<LinkResponse> CreateLink(LinkRequest request, int timeout = DefaultTimeout)
        {
            return DoRequest<LinkRequest, LinkResponse>("GET", request, timeout);
        }

        /// <summary>
        /// The UploadRequest branch forces POST to direct/upload.
        /// </summary>
        public Task<UploadResponse> PostUpload(UploadRequest request, int timeout = DefaultTimeout)
        {
            if (request == null) 
                throw new ArgumentNullException(nameof(request));

            return DoRequest<UploadRequest, UploadResponse>("POST", request, timeout);
        }

        public Task<DownloadResponse> PostDownload(DownloadRequest request, int timeout = DefaultTimeout)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            return DoRequest<DownloadRequest, DownloadResponse>("POST", request, timeout);
        }

        /// <summary>
        /// The method argument is only a default: most type branches below overwrite it, and only
        /// StatusRequest, AccountReportRequest and AccountDownloadRequest keep the caller's value.
        /// </summary>
        private Task<TResponse> DoRequest<TRequest, TResponse>(
            string method, TRequest request, int timeout = DefaultTimeout)
            where TRequest : class
        {
            // This runs before Task.Run, so a null request throws synchronously from the public
            // method instead of faulting the returned task.
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            // The HTTP calls below are blocking, so the whole exchange runs on a thread-pool
            // thread. Any exception, ClientException included, surfaces when the task is awaited.
            return Task.Run(() =>
            {
                var authenticationParams = AuthenticationParams;
                var authenticationHeader = "Basic ";
                var uriPath = string.Empty;
                var localId = string.Empty;
                // ContentType is read once here, so a change made while the task runs does not mix
                // formats within one request.
                var contentType = ContentType ?? DefaultContentType;

                // This check sits inside the task, so an unsupported content type faults the task
                // rather than throwing at the call site.
                if (contentType != JsonContentType && contentType != XmlContentType)
                    throw new InvalidOperationException("Invalid content type");

                // Payment
                if (request is PaymentRequest request1)
                {
                    // The branches are independent ifs, not else-ifs, so each matching runtime
                    // type overwrites the header, path and method. When no branch matches, the
                    // header stays "Basic " and localId stays empty.
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        request1, authenticationParams, out localId);
                    uriPath = "payment";
                    method = "POST";
                }

                // Cancel
                if (request is CancelRequest cancelRequest)
                {
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        cancelRequest, authenticationParams, out localId);
                    uriPath = "payment/cancel";
                    method = "POST";
                }

                // Status
                if (request is StatusRequest statusRequest)
                {
                    // No method is set here, so a StatusRequest keeps whatever method the caller
                    // passed.
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        statusRequest, authenticationParams, out localId);
                    uriPath = "status";
                }
                
                // Account report
                if (request is AccountReportRequest accountReportRequest)
                {
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        accountReportRequest, authenticationParams, out localId);
                    uriPath = "report/account";
                }

                // Account balance
                if (request is AccountBalanceRequest accountBalanceRequest)
                {
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        accountBalanceRequest, authenticationParams, out localId);
                    uriPath = "report/balance";
                    method = "GET";
                }

                // Account download
                if (request is AccountDownloadRequest accountDownloadRequest)
                {
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        accountDownloadRequest, authenticationParams, out localId);
                    uriPath = "report/download";
                }

                // ReceiptList
                if (request is ReceiptListRequest receiptListRequest)
                {
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        receiptListRequest, authenticationParams, out localId);
                    uriPath = "receipt/list";
                    method = "GET";
                }

                // ReceiptFile
                if (request is ReceiptFileRequest receiptFileRequest)
                {
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        receiptFileRequest, authenticationParams, out localId);
                    uriPath = "receipt/file";
                    method = "GET";
                }

                // Utility/Cvr
                if (request is CvrRequest cvrRequest)
                {
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        cvrRequest, authenticationParams, out localId);
                    uriPath = "utility/cvr";
                    method = "GET";
                }

                // Utility/Createlink
                if (request is LinkRequest linkRequest)
                {
                    // The forced POST here is what makes CreateLink's GET argument irrelevant.
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        linkRequest, authenticationParams, out localId);
                    uriPath = "utility/createlink";
                    method = "POST";
                }

                // Upload
                if (request is UploadRequest uploadRequest)
                {
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        uploadRequest, authenticationParams, out localId);
                    uriPath = "direct/upload";
                    method = "POST";
                }

                // Download
                if (request is DownloadRequest downloadRequest)
                {
                    authenticationHeader = AuthenticationHelper.CreateAuthenticationHeader(
                        downloadRequest, authenticationParams, out localId);
                    uriPath = "direct/download";
                    method = "POST";
                }

                // JSON serialize
                var jsonSettings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    Formatting = Formatting.Indented,
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                };
                // ReSharper disable once PossibleNullReferenceException
                var jsonRequest = JsonConvert.SerializeObject(request, jsonSettings);
                // An XML body and its reply are written and read through the models' data contracts.
                if (contentType == XmlContentType)
                {
                    // In XML mode the JSON produced above is replaced by the DataContract
                    // serialization of the request's runtime type, written without an XML
                    // declaration. The variable keeps its JSON name but then holds XML.
                    var xml = new StringBuilder();
                    using (var writer = System.Xml.XmlWriter.Create(xml, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
                        new DataContractSerializer(request.GetType()).WriteObject(writer, request);
                    jsonRequest = xml.ToString();
                }

                // Make request
                var uri = $"https://{Host ?? DefaultHost}/{uriPath}";

                // Is this a get request?
                if (method == "GET")
                {
                    // The query starts as a bare "?". Each type block appends requestId first and
                    // then only the optional values that are set.
                    var argument = "?";

                    // Payment Status
                    if (request is StatusRequest reqStatus)
                    {
                        // The string values are URL-encoded, while numbers and formatted dates are
                        // appended as they are.
                        argument += "requestId=" + HttpUtility.UrlEncode(reqStatus.RequestId);
                        if (reqStatus.TransactionId != null)
                            argument += "&transId=" + HttpUtility.UrlEncode(reqStatus.TransactionId);
                        if (reqStatus.PaymentId != null)
                            argument += "&paymentId=" + HttpUtility.UrlEncode(reqStatus.PaymentId.FirstOrDefault());
                        if (reqStatus.EndToEndId != null)
                            argument += "&endToEndId=" + HttpUtility.UrlEncode(reqStatus.EndToEndId.FirstOrDefault());
                        if (reqStatus.Status != PaymentStatus.None)
                            argument += "&status=" + (int)reqStatus.Status.Value;
                        // The "s" format gives the sortable yyyy-MM-ddTHH:mm:ss form in local
                        // clock time, without a time zone offset.
                        if (reqStatus.From != null)
                            argument += $"&from={reqStatus.From:s}";
                        if (reqStatus.To != null)
                            argument += $"&to={reqStatus.To:s}";
                        if (reqStatus.Since != null)
                            argument += $"&since={reqStatus.Since:s}";
                    }

                    // Account report
                    if (request is AccountReportRequest reqAccount)
                    {
                        // Account report dates are sent as whole days (yyyy-MM-dd), so any time of
                        // day is dropped.
                        argument += "requestId=" + HttpUtility.UrlEncode(reqAccount.RequestId);
                        if (reqAccount.From != null)
                            argument += $"&from={reqAccount.From:yyyy-MM-dd}";
                        if (reqAccount.To != null)
                            argument += $"&to={reqAccount.To:yyyy-MM-dd}";
                        var responseType = typeof(TResponse);
                        if (responseType == typeof(SimpleAccountReportResponse))
                            argument += "&type=simple";
                        if (responseType == typeof(FullAccountReportResponse))
                            argument += "&type=full";
                        // Removing spaces turns a multi-name G format such as "A, B" into "A,B",
                        // which keeps the value a single query token.
                        if (reqAccount.State != ReportState.Default)
                            argument += $"&state={reqAccount.State:G}".Replace(" ", "");

                    }

                    // Account Balance
                    if (request is AccountBalanceRequest reqBalance)
                    {
                        // Type is sent as its integer value only when it is non-zero.
                        argument += "requestId=" + HttpUtility.UrlEncode(reqBalance.RequestId);
                        if (reqBalance.Type != 0)
                            argument += $"&type={(int) reqBalance.Type}";
                        // Only the first entry of Dates is sent, and only when the array is
                        // non-empty.
                        if (reqBalance.Dates != null && reqBalance.Dates.Length != 0)
                            argument += $"&date={reqBalance.Dates.First():yyyy-MM-dd}";
                        if (reqBalance.From != null)
                            argument += $"&from={reqBalance.From:yyyy-MM-dd}";
                        if (reqBalance.To != null)
                            argument += $"&to={reqBalance.To:yyyy-MM-dd}";
                    }
                    
                    // Receipt list
                    if (request is ReceiptListRequest reqReceiptList)
                    {
                        argument += "requestId=" + HttpUtility.UrlEncode(reqReceiptList.RequestId);
                        // Receipt times are converted to UTC first and sent to the minute; seconds
                        // are dropped.
                        if (reqReceiptList.From != null)
                            argument += $"&from={reqReceiptList.From?.ToUniversalTime():yyyy-MM-ddTHH:mm}";
                        if (reqReceiptList.To != null)
                            argument += $"&to={reqReceiptList.To?.ToUniversalTime():yyyy-MM-ddTHH:mm}";
                        if (reqReceiptList.Type.IsNotNullOrEmpty())
                            argument += $"&type={HttpUtility.UrlEncode(reqReceiptList.Type)}";
                        if (reqReceiptList.IncludeData == true)
                            argument += "&includeData=true";
                        if (reqReceiptList.IncludeTextSearch == true)
                            argument += "&includeTextSearch=true";
                        if (reqReceiptList.IncludeEmail == true)
                            argument += "&includeEmail=true";
                    }

                    // Receipt file
                    if (request is ReceiptFileRequest reqReceiptFile)
                    {
                        // FileId and IncludeData follow. The Include flags are sent only when they
                        // are explicitly true, so false and null both leave them out.
                        argument += "requestId=" + HttpUtility.UrlEncode(reqReceiptFile.RequestId);
                        argument += "&fileId=" + reqReceiptFile.FileId.ToString("N");
                        if (reqReceiptFile.IncludeData == true)
                            argument += "&includeData=true";
                        if (reqReceiptFile.IncludeTextSearch == true)
                            argument += "&includeTextSearch=true";
                        if (reqReceiptFile.IncludeFile == true)
                            argument += "&includeFile=true";
                        if (reqReceiptFile.IncludeEmail == true)
                            argument += "&includeEmail=true";
                    }

                    // Utility/Cvr
                    if (request is CvrRequest reqCvr)
                    {
                        argument += "requestId=" + HttpUtility.UrlEncode(reqCvr.RequestId);
                        // The D8 format left-pads the number to eight digits, so 1234 becomes
                        // cvr=00001234.
                        argument += "&cvr=" + reqCvr.Cvr.ToString("D8");
                    }

                    // Add to uri
                    if (argument.Length > 1)
                        uri += argument;
                }
                // For GET the query is appended only when some block added to the "?"; a request
                // type without a block gets the bare path.
                var httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(uri));
                httpRequest.Headers.Add("Authorization", authenticationHeader);
                httpRequest.Headers.Add("X-BiAuthId", localId);
                // The same content type is sent in both Content-Type and Accept, so the server is
                // asked to reply in the format used for the request.
                httpRequest.ContentType = $"{contentType};charset=utf-8";
                httpRequest.Accept = $"{contentType}";
                httpRequest.Method = method;
                // Only the overall Timeout is set here, again as the caller's value plus 15000 ms.
                httpRequest.Timeout = timeout + 15000;
                
                // GET requests carry no body, and the serialized text built above is unused for
                // them.
                if (method == "POST")
                {
                    // The writer must be flushed and disposed before GetResponse, so that the
                    // complete body is on the wire.
                    using (var stream = httpRequest.GetRequestStream())
                    using (var sw = new StreamWriter(stream, Encoding.UTF8))
                    {
                        // ReSharper disable once PossibleNullReferenceException
                        sw.Write(jsonRequest);
                        sw.Flush();
                    }
                }

                // GetHttpResponse returns the error response for HTTP failures, so non-2xx codes
                // are read below instead of being thrown as WebException.
                using (var httpResponse = GetHttpResponse(httpRequest))
                {
                    var statusCode = 0;
                    var statusMessage = string.Empty;

                    // A null response, for example after a timeout with no server reply, skips the
                    // parsing and leads to ClientException with status 0 and an empty message.
                    if (httpResponse?.StatusCode != null)
                    {
                        statusCode = (int) httpResponse.StatusCode;
                        statusMessage = httpResponse.StatusDescription;

                        if (statusCode >= 200 && statusCode < 300)
                        {
                            string jsonResponse = null;
                            using (var stream = httpResponse.GetResponseStream())
                            {
                                if (stream != null)
                                    using (var sr = new StreamReader(stream))
                                    {
                                        jsonResponse = sr.ReadToEnd();
                                    }
                            }
                            // XML replies are read with a DataContractSerializer for TResponse,
                            // matching the way XML requests are written.
                            if (contentType == XmlContentType)
                                return (TResponse)new DataContractSerializer(typeof(TResponse)).ReadObject(System.Xml.XmlReader.Create(new StringReader(jsonResponse)));
                            // The default JsonConvert settings are used here; the null-ignoring
                            // and UTC settings above affect only the request.
                            return JsonConvert.DeserializeObject<TResponse>(jsonResponse);
                        }
                    }
                    // This is reached for every non-2xx or missing response; there is no retry.
                    throw new ClientException(statusCode, statusMessage);
                }
            });
        }

        /// <summary>
        /// The instance holds no resources to release, because each request and response is created
        /// and disposed within a single call.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// This turns HTTP error statuses into ordinary responses, so callers can read their status
        /// code and description.
        /// </summary>
        private static HttpWebResponse GetHttpResponse(HttpWebRequest httpRequest)
        {
            try
            {
                return httpRequest.GetResponse() as HttpWebResponse;
            }
            catch(Exception ex)
            {
                // A WebException with no HTTP response, such as a name-resolution failure or a
                // timeout, gives null here, and callers treat that as status 0.
                if (ex is WebException webEx)
                    return webEx.Response as HttpWebResponse;

                // Errors that are not WebExceptions are rethrown with their original stack trace.
                throw;
            }
        }

        /// <summary>
        /// This is the awaitable twin of GetHttpResponse, with the same handling of WebException,
        /// used by the string overload of PostPayment.
        /// </summary>
        private static async Task<HttpWebResponse> GetHttpResponseAsync(HttpWebRequest httpRequest)
        {
            try
            {
                // The "as" cast yields null for a response that is not HTTP, which callers handle
                // the same way as no response.
                return await httpRequest.GetResponseAsync() as HttpWebResponse;
            }
            catch (Exception ex)
            {
                if (ex is WebException webEx)
                    return webEx.Response as HttpWebResponse;

                throw;
            }
        }
    }
}

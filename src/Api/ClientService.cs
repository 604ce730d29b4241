/*
 * Sends typed banking requests to the service over HTTPS and turns the replies into response
 * objects. Each public method hands its request to DoRequest. DoRequest runs on a thread-pool task
 * and asks AuthenticationHelper for a signed Authorization header plus a salt. It picks the path,
 * and sometimes overrides the HTTP method, by the request's runtime type, then writes the request
 * as a JSON (or XML) body for POST or puts selected fields in the query string for GET. The
 * raw-JSON PostPayment overload does the same for a payment with async I/O. A 2xx reply is
 * deserialized, and every other outcome ends in a ClientException carrying the status code and
 * description.
 */
using System;
using System.Diagnostics;
using System.Globalization;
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
    /// Holds only settings (credentials, host, content type); every web request, stream and
    /// response is created and disposed within one call, so one instance can issue many requests.
    /// </summary>
    internal sealed class ClientService : IDisposable
    {
        public const string JsonContentType = "application/json";
        public const string XmlContentType = "text/xml";

        public const string DefaultHost = "api.solnenor.dk";

        public const string DefaultContentType = JsonContentType;

        /// <summary>
        /// Milliseconds. Requests wait this plus 15000 ms, so the default allows 495000 ms for the
        /// response.
        /// </summary>
        public const Int32 DefaultTimeout = 480000; // milliseconds
        

        public ClientService()
        {
            this.Host = ClientService.DefaultHost;
            this.ContentType = ClientService.DefaultContentType;
        }

        public ClientService(AuthenticationParams authenticationParams)
        {
            this.AuthenticationParams = authenticationParams;
            this.Host = ClientService.DefaultHost;
            this.ContentType = ClientService.DefaultContentType;
        }

        /// <summary>
        /// Read-only after construction; every request reads its names, keys and secret token to
        /// build the signed header.
        /// </summary>
        public AuthenticationParams AuthenticationParams { get; }
        
        public string Host { get; set; }
        
        /// <summary>
        /// Only JsonContentType or XmlContentType pass the check in DoRequest, and null falls back
        /// to JSON. The value is used for both Content-Type and Accept; the raw-JSON PostPayment
        /// ignores it.
        /// </summary>
        public string ContentType { get; set; }

        #region High level methods

        /// <summary>
        /// The text is parsed only to compute the per-transaction hashes, while the original string
        /// is sent unchanged as the body. The signed values are therefore whatever deserializes
        /// from it. Unlike DoRequest, this overload always uses JSON and also sets
        /// ReadWriteTimeout.
        /// </summary>
        public async Task<PaymentResponse> PostPayment(string requestJson, int timeout = DefaultTimeout)
        {
            if (requestJson.IsNullOrEmpty()) throw new ArgumentNullException("request");

            var authParams = this.AuthenticationParams;
            var paymentRequest = JsonConvert.DeserializeObject<PaymentRequest>(requestJson);

            // The salt is mixed into the signed strings and sent in X-BiAuthId so the server can
            // rebuild the same hashes.
            string salt;
            var authHeader = AuthenticationHelper.CreateAuthenticationHeader(paymentRequest, authParams, out salt);

            var requestUrl = $"https://{this.Host ?? ClientService.DefaultHost}/payment";
            var httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(requestUrl));
            httpRequest.Headers.Add("Authorization", authHeader);
            httpRequest.Headers.Add("X-BiAuthId", salt);
            httpRequest.ContentType = $"{ClientService.JsonContentType};charset=utf-8";
            httpRequest.Accept = $"{ClientService.JsonContentType}";
            httpRequest.Method = "POST";
            httpRequest.ReadWriteTimeout = timeout;
            // The overall wait gets 15000 ms more than the read/write limit; with the default
            // 480000 ms that is 495000 ms.
            httpRequest.Timeout = timeout + 15000;

            // The body must be fully written and its stream closed before the response is
            // requested.
            using (var requestStream = httpRequest.GetRequestStream())
            {
                using (var sw = new StreamWriter(requestStream, Encoding.UTF8))
                {
                    await sw.WriteAsync(requestJson);
                    await sw.FlushAsync();
                }
            }

            int statusCode = 0;
            string statusMessage = String.Empty;

            // GetHttpResponseAsync returns a response for HTTP error statuses instead of throwing,
            // and null when the failure carried no response; using accepts null.
            using (var httpResponse = await ClientService.GetHttpResponseAsync(httpRequest))
            {
                if (httpResponse != null)
                {
                    statusCode = (int)httpResponse.StatusCode;
                    statusMessage = httpResponse.StatusDescription;

                    // Only 2xx is parsed; a 3xx, 4xx or 5xx reply falls through to the
                    // ClientException below with the server's code.
                    if (statusCode >= 200 && statusCode < 300)
                    {
                        String responseBody = null;
                        using (var responseStream = httpResponse.GetResponseStream())
                        {
                            if (responseStream != null)
                            {
                                using (var sr = new StreamReader(responseStream))
                                {
                                    responseBody = await sr.ReadToEndAsync();
                                    Debug.WriteLine(responseBody);
                                }
                            }
                        }
                        return JsonConvert.DeserializeObject<PaymentResponse>(responseBody);
                    }
                }
            }
            
            // Reached for any non-2xx reply, and with code 0 and an empty message when no response
            // came back at all.
            throw new ClientException(statusCode, statusMessage);
        }

        /// <summary>
        /// Serializes the typed object through DoRequest; the payment path and POST are forced
        /// there by the PaymentRequest type.
        /// </summary>
        public Task<PaymentResponse> PostPayment(PaymentRequest request, int timeout = DefaultTimeout)
        {
            if (request == null) throw new ArgumentNullException("request");
            return this.DoRequest<PaymentRequest, PaymentResponse>("POST", request, timeout);
        }

        public Task<PaymentResponse> PostCancel(CancelRequest request, int timeout = DefaultTimeout)
        {
            if (request == null) throw new ArgumentNullException("request");
            return this.DoRequest<CancelRequest, PaymentResponse>("POST", request, timeout);
        }
        
        /// <summary>
        /// DoRequest keeps the caller's method for StatusRequest, so with POST the status fields
        /// travel in the JSON body, not the query string.
        /// </summary>
        public Task<PaymentResponse> GetStatus(StatusRequest request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<StatusRequest, PaymentResponse>("POST", request, timeout);
        }

        public Task<PaymentResponse> PostStatus(StatusRequest2 request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<StatusRequest2, PaymentResponse>("POST", request, timeout);
        }

        /// <summary>
        /// DoRequest does not override the method for AccountReportRequest, so this call goes out
        /// as GET with its fields in the query string. Because TResponse is AccountReportResponse,
        /// no type parameter is added.
        /// </summary>
        public Task<AccountReportResponse> GetAccountReport(AccountReportRequest request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<AccountReportRequest, AccountReportResponse>("GET", request, timeout);
        }

        /// <summary>
        /// Goes out as GET, so DoRequest adds type=simple or type=full to the query when TResponse
        /// is SimpleAccountReportResponse or FullAccountReportResponse.
        /// </summary>
        public Task<TResponse> GetAccountReport<TResponse>(AccountReportRequest request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<AccountReportRequest, TResponse>("GET", request, timeout);
        }


        /// <summary>
        /// DoRequest forces GET for balance requests whatever method is passed here.
        /// </summary>
        public Task<AccountBalanceResponse> GetAccountBalance(AccountBalanceRequest request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<AccountBalanceRequest, AccountBalanceResponse>("GET", request, timeout);
        }

        public Task<AccountDownloadResponse> GetAccountDownload(AccountDownloadRequest request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<AccountDownloadRequest, AccountDownloadResponse>("POST", request, timeout);
        }

        public Task<ReceiptListResponse> GetReceiptList(ReceiptListRequest request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<ReceiptListRequest, ReceiptListResponse>("GET", request, timeout);
        }

        public Task<ReceiptFileResponse> GetReceiptFile(ReceiptFileRequest request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<ReceiptFileRequest, ReceiptFileResponse>("GET", request, timeout);
        }

        public Task<CvrResponse> GetCvrInfo(CvrRequest request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<CvrRequest, CvrResponse>("GET", request, timeout);
        }

        /// <summary>
        /// Passes GET, but DoRequest forces POST for LinkRequest, so the link request is sent as a
        /// JSON body.
        /// </summary>
        public Task<LinkResponse> CreateLink(LinkRequest request, int timeout = DefaultTimeout)
        {
            return this.DoRequest<LinkRequest, LinkResponse>("GET", request, timeout);
        }

        public Task<UploadResponse> PostUpload(UploadRequest request, int timeout = DefaultTimeout)
        {
            if (request == null) throw new ArgumentNullException("request");
            return this.DoRequest<UploadRequest, UploadResponse>("POST", request, timeout);
        }
      

        public Task<DownloadResponse> PostDownload(DownloadRequest request, int timeout = DefaultTimeout)
        {
            if (request == null) throw new ArgumentNullException("request");
            return this.DoRequest<DownloadRequest, DownloadResponse>("POST", request, timeout);
        }

        #endregion

        /// <summary>
        /// The null check runs before the task starts, so it throws directly. Every later failure
        /// (bad content type, transport error, non-2xx reply) surfaces only when the returned task
        /// is awaited. All I/O inside is blocking and runs on a thread-pool thread.
        /// </summary>
        private Task<TResponse> DoRequest<TRequest,TResponse>(string method, TRequest request, int timeout = DefaultTimeout) where TRequest:class
        {
            if (request == null) throw new ArgumentNullException("request");

            return Task.Run(() =>
            {
                var authParams = this.AuthenticationParams;
                // These are the values left when the runtime type matches none of the blocks
                // below: a bare "Basic " header, an empty salt, and an empty path that targets the
                // host root.
                var authHeader = "Basic ";
                var salt = String.Empty;
                var uri = String.Empty;
                var contentType = this.ContentType ?? ClientService.DefaultContentType;
                // Checked inside the task, so an unsupported value faults the task rather than
                // throwing from the call.
                if (contentType != ClientService.JsonContentType && contentType != ClientService.XmlContentType)
                    throw new InvalidOperationException("Invalid content type");

                // These are independent ifs, not else-ifs, so a type matching several would take
                // the header, path and method of the last matching block. Blocks that assign
                // method override what the caller passed; the others keep it.
                if (request is PaymentRequest paymentRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(paymentRequest, authParams, out salt);
                    uri = "payment";
                    method = "POST";
                }

                if (request is CancelRequest cancelRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(cancelRequest, authParams, out salt);
                    uri = "payment/cancel";
                    method = "POST";
                }

                if (request is StatusRequest statusRequest)
                { 
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(statusRequest, authParams, out salt);
                    uri = "status";
                }

                if (request is AccountReportRequest accReportRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(accReportRequest, authParams, out salt);
                    uri = "report/account";
                }
                
                if (request is AccountBalanceRequest accBalanceRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(accBalanceRequest, authParams, out salt);
                    uri = "report/balance";
                    method = "GET";
                }

                if (request is AccountDownloadRequest accDownloadRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(accDownloadRequest, authParams, out salt);
                    uri = "report/download";
                }

                if (request is ReceiptListRequest reListRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(reListRequest, authParams, out salt);
                    uri = "receipt/list";
                    method = "GET";
                }
                
                if (request is ReceiptFileRequest reFileRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(reFileRequest, authParams, out salt);
                    uri = "receipt/file";
                    method = "GET";
                }

                if (request is CvrRequest cvrRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(cvrRequest, authParams, out salt);
                    uri = "utility/cvr";
                    method = "GET";
                }

                if (request is LinkRequest linkRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(linkRequest, authParams, out salt);
                    uri = "utility/createlink";
                    method = "POST";
                }

                if (request is UploadRequest uploadRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(uploadRequest, authParams, out salt);
                    uri = "direct/upload";
                    method = "POST";
                }

                if (request is DownloadRequest downloadRequest)
                {
                    authHeader = AuthenticationHelper.CreateAuthenticationHeader(downloadRequest, authParams, out salt);
                    uri = "direct/download";
                    method = "POST";
                }

                // Null properties are left out, and DateTimes are written in ISO form without
                // converting their kind. The JSON is built for every request but only sent for
                // POST.
                var serializerSettings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    Formatting = Formatting.Indented,
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    DateTimeZoneHandling = DateTimeZoneHandling.Unspecified
                };

                string requestJson = JsonConvert.SerializeObject(request, serializerSettings);
                // An XML body and its reply are written and read through the models' data contracts.
                if (contentType == ClientService.XmlContentType)
                {
                    var xml = new StringBuilder();
                    using (var writer = System.Xml.XmlWriter.Create(xml, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
                        new DataContractSerializer(request.GetType()).WriteObject(writer, request);
                    requestJson = xml.ToString();
                }

                string requestUrl = $"https://{this.Host ?? ClientService.DefaultHost}/{uri}";
                if (method == "GET")
                {
                    // The query starts as "?". If no block below adds a parameter the length stays
                    // 1 and nothing is appended, so a GET for an unlisted type goes out with a
                    // bare path.
                    var queries = "?";
                    if (request is StatusRequest)
                    {
                        var req = request as StatusRequest;
                        // RequestId is always the first parameter, so the later ones begin with &.
                        // Only the first PaymentId and the first EndToEndId are sent.
                        queries += $"requestId={HttpUtility.UrlEncode(req.RequestId)}";
                        if (req.TransactionId != null)
                            queries += $"&transId={HttpUtility.UrlEncode(req.TransactionId)}";
                        if (req.PaymentId != null)
                            queries += $"&paymentId={HttpUtility.UrlEncode(req.PaymentId.FirstOrDefault())}";
                        if (req.EndToEndId != null)
                            queries += $"&endToEndId={HttpUtility.UrlEncode(req.EndToEndId.FirstOrDefault())}";
                        // The status is sent as the enum's numeric value, not its name.
                        if (req.Status != PaymentStatus.None)
                            queries += $"&status=" + ((int)req.Status.Value).ToString();
                        // The s format gives the sortable form yyyy-MM-ddTHH:mm:ss with no zone
                        // offset, and the value is not URL-encoded.
                        if (req.From != null)
                            queries += $"&from=" + $"{req.From:s}";
                        if (req.To != null)
                            queries += $"&to=" + $"{req.To:s}";
                        if (req.Since != null)
                            queries += $"&since=" + $"{req.Since:s}";
                    }

                    if (request is AccountReportRequest)
                    {
                        var req = request as AccountReportRequest;
                        queries += $"requestId={HttpUtility.UrlEncode(req.RequestId)}";
                        if (req.From != null)
                            queries += $"&from={req.From:yyyy-MM-dd}";
                        if (req.To != null)
                            queries += $"&to={req.To:yyyy-MM-dd}";
                        // The report type comes from the requested response type, not from the
                        // request object; any other TResponse sends no type parameter.
                        if (typeof(TResponse) == typeof(SimpleAccountReportResponse))
                            queries += $"&type=simple";
                        if (typeof(TResponse) == typeof(FullAccountReportResponse))
                            queries += $"&type=full";
                        // G formatting of a flags value separates names with a comma and a space;
                        // removing the spaces leaves a plain comma-separated list.
                        if (req.State != AccountReportState.None)
                            queries += $"&state={req.State:G}".Replace(" ", "");
                    }
                    
                    if (request is AccountBalanceRequest)
                    {
                        var req = request as AccountBalanceRequest;
                        queries += $"requestId={HttpUtility.UrlEncode(req.RequestId)}";
                        if (req.Type != AccountBalanceType.None)
                            queries += $"&type={(int)req.Type}";
                        // Only the first entry of Dates is sent; a null or empty array sends no
                        // date.
                        if (req.Dates != null && req.Dates.Length > 0)
                            queries += $"&date={req.Dates.First():yyyy-MM-dd}"; 
                        if (req.From != null)
                            queries += $"&from={req.From:yyyy-MM-dd}";
                        if (req.To != null)
                            queries += $"&to={req.To:yyyy-MM-dd}";
                    }

                    if (request is ReceiptListRequest)
                    {
                        var req = request as ReceiptListRequest;
                        queries += $"requestId={HttpUtility.UrlEncode(req.RequestId)}";
                        if (req.From != null)
                            queries += $"&from=" + String.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd'T'HH:mm}", req.From.Value.ToUniversalTime());
                        if (req.To != null)
                            queries += $"&to=" + String.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd'T'HH:mm}", req.To.Value.ToUniversalTime());
                        if (req.Type.IsNotNullOrEmpty())
                            queries += $"&type={HttpUtility.UrlEncode(req.Type)}";
                        // The include flags are sent only when true; false and null both leave
                        // them out.
                        if (req.IncludeData == true)
                            queries += $"&includeData=true";
                        if (req.IncludeTextSearch == true)
                            queries += $"&includeTextSearch=true";
                        if (req.IncludeEmail == true)
                            queries += $"&includeEmail=true";
                    }

                    if (request is ReceiptFileRequest)
                    {
                        var req = request as ReceiptFileRequest;
                        queries += $"requestId={HttpUtility.UrlEncode(req.RequestId)}";
                        queries += $"&fileId={req.FileId:N}";
                        if (req.IncludeData == true)
                            queries += $"&includeData=true";
                        if (req.IncludeTextSearch == true)
                            queries += $"&includeTextSearch=true";
                        if (req.IncludeFile == true)
                            queries += $"&includeFile=true";
                        if (req.IncludeEmail == true)
                            queries += $"&includeEmail=true";
                    }

                    if (request is CvrRequest)
                    {
                        var req = request as CvrRequest;
                        queries += $"requestId={HttpUtility.UrlEncode(req.RequestId)}";
                        // D8 left-pads an integer with zeros to eight digits, so 12345 becomes
                        // 00012345.
                        queries += $"&cvr={req.Cvr:D8}";
                    }


                    if (queries.Length > 1)
                        requestUrl += queries;
                }
                    

                var httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(requestUrl));
                httpRequest.Headers.Add("Authorization", authHeader);
                httpRequest.Headers.Add("X-BiAuthId", salt);
                httpRequest.ContentType = $"{contentType};charset=utf-8";
                httpRequest.Accept = $"{contentType}";
                httpRequest.Method = method;
                // Only Timeout is set here, to the given value plus 15000 ms; ReadWriteTimeout
                // keeps its framework default.
                httpRequest.Timeout = timeout + 15000;

                // GET requests send no body, so their JSON built above is discarded.
                if (method == "POST")
                {
                    using (var requestStream = httpRequest.GetRequestStream())
                    {
                        using (var sw = new StreamWriter(requestStream, Encoding.UTF8))
                        {
                            sw.Write(requestJson);
                            sw.Flush();
                        }
                    }
                }

                int statusCode = 0;
                string statusMessage = String.Empty;

                // GetHttpResponse hands back the response of an HTTP error status instead of
                // throwing, so its code reaches the ClientException.
                using (var httpResponse = ClientService.GetHttpResponse(httpRequest))
                {
                    if (httpResponse != null)
                    {
                        statusCode = (int) httpResponse.StatusCode;
                        statusMessage = httpResponse.StatusDescription;

                        if (statusCode >= 200 && statusCode < 300)
                        {
                            String responseBody = null;
                            using (var responseStream = httpResponse.GetResponseStream())
                            {
                                if (responseStream != null)
                                {
                                    using (var sr = new StreamReader(responseStream))
                                    {
                                        responseBody = sr.ReadToEnd();
                                        Debug.WriteLine(responseBody);
                                    }
                                }
                            }

                            // The whole body is read as text before parsing, and the same text is
                            // echoed to the debug output.
                            if (contentType == ClientService.XmlContentType)
                                return (TResponse)new DataContractSerializer(typeof(TResponse)).ReadObject(System.Xml.XmlReader.Create(new StringReader(responseBody)));
                            return JsonConvert.DeserializeObject<TResponse>(responseBody);
                        }
                    }
                }
                
                throw new ClientException(statusCode, statusMessage);
            });
        }

        /// <summary>
        /// Nothing to release, since no resources are kept between calls.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// GetResponse throws WebException for error statuses, and the response is taken from the
        /// exception instead. Failures that carry no response, such as connection errors or
        /// timeouts, return null. Any other exception is rethrown unchanged.
        /// </summary>
        private static HttpWebResponse GetHttpResponse(HttpWebRequest httpRequest)
        {
            HttpWebResponse httpResponse;
            try
            {
                httpResponse = httpRequest.GetResponse() as HttpWebResponse;
            }
            catch (Exception ex)
            {
                if (ex is WebException webException)
                {
                    httpResponse = webException.Response as HttpWebResponse;
                }
                else
                {
                    throw;
                }
            }
            return httpResponse;
        }

        /// <summary>
        /// Same contract as GetHttpResponse, awaiting GetResponseAsync instead.
        /// </summary>
        private static async Task<HttpWebResponse> GetHttpResponseAsync(HttpWebRequest httpRequest)
        {
            HttpWebResponse httpResponse;
            try
            {
                httpResponse = await httpRequest.GetResponseAsync() as HttpWebResponse;
            }
            catch (Exception ex)
            {
                if (ex is WebException webException)
                {
                    httpResponse = webException.Response as HttpWebResponse;
                }
                else
                {
                    throw;
                }
            }
            return httpResponse;
        }
    }
}

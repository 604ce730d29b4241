/*
 * Thrown by ClientService when a request gets no 2xx reply. It carries the HTTP status code and
 * description of the server's answer; code 0 means no response came back at all.
 */
using System;

namespace SolneNor.Api
{
    public class ClientException : Exception
    {
        public ClientException(int statusCode, string statusDescription)
            : base($"Request failed with status {statusCode}: {statusDescription}")
        {
            StatusCode = statusCode;
            StatusDescription = statusDescription;
        }

        public int StatusCode { get; }

        public string StatusDescription { get; }
    }
}

/*
 * Supplies a registration-plus-account overload of the authorization header builder and declares
 * the data contracts for an authentication payload: service provider, account, time, request id,
 * user and a list of identified hashes.
 */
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
    partial class AuthenticationHelper
    {
        static string GetAuthorizationHeader(string serviceProviderName, Guid serviceProviderKey, string regId, string accountId, string userName, byte[] passwordToken, string requestId, string salt, PaymentRequest request = null)
        {
            // Joins regId and accountId with no separator, so "123" and "456" become the account
            // "123456"; a null part counts as empty in C# concatenation.
            return GetAuthorizationHeader(serviceProviderName, serviceProviderKey, regId + accountId, userName, passwordToken, requestId, salt, request);
        }
    }

    [DataContract(Name = "authenticationObject", Namespace = "http://solnenor.example/security/v01")]
    class AuthenticationObject
    {
        [DataMember(Name = "serviceProvider")]
        public string ServiceProvider { get; set; }
        [DataMember(Name = "account")]
        public string Account { get; set; }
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
        [DataMember(Name = "hash")]
        public byte[] Hash { get; set; }
    }
}

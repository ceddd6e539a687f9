/*
 * Calls the profile server's survey endpoints over HTTP with a bearer token. Both public calls
 * build their request in RequestAsync, which fetches authorization headers from the configured
 * token provider and resolves the path against BaseUrl. SendAsync sends the request and turns a
 * non-success status into an HttpRequestException. SurveyAsync then reads the JSON body into a
 * SurveyControllerResponseModel with DataContractJsonSerializer. BaseUrl must be set before any
 * call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using TechSmith.CloudServices.Api.OAuth;

namespace Identity.Product.Services.Impl.ServerAccess.Profile
{
    /// <summary>
    /// The bearer token source of the profile server's survey calls.
    /// </summary>
    internal class ProfileApiConfiguration
    {
        public ProfileApiConfiguration(IOauth2AccessTokenProvider tokenProvider)
        {
            // Stored as given, with no null check; the first request would fail on a null
            // provider.
            TokenProvider = tokenProvider;
        }

        public IOauth2AccessTokenProvider TokenProvider { get; }
    }

    /// <summary>
    /// DataMember names map the camelCase JSON keys onto these properties, in both directions.
    /// </summary>
    [DataContract]
    internal class SurveyResponseModel
    {
        [DataMember(Name = "questionText")] public string QuestionText { get; set; }
        [DataMember(Name = "answerText")] public string AnswerText { get; set; }
    }

    [DataContract]
    internal class SurveyControllerResponseModel
    {
        [DataMember(Name = "surveyId")] public string SurveyId { get; set; }
        /// <summary>
        /// DataContractJsonSerializer creates objects without running constructors or initializers,
        /// so when a response lacks surveyResponses this list is null rather than empty.
        /// </summary>
        [DataMember(Name = "surveyResponses")] public List<SurveyResponseModel> SurveyResponses { get; set; } = new List<SurveyResponseModel>();
    }

    [DataContract]
    internal class TrialSurveyRequestModel
    {
        [DataMember(Name = "questionText")] public string QuestionText { get; set; }
        [DataMember(Name = "answerText")] public string AnswerText { get; set; }
        [DataMember(Name = "clientId")] public string ClientId { get; set; }
        [DataMember(Name = "language")] public string Language { get; set; }
        [DataMember(Name = "product")] public string Product { get; set; }
        [DataMember(Name = "platform")] public string Platform { get; set; }
        /// <summary>
        /// Serialized as JSON true or false; when the caller leaves it unset, false is sent.
        /// </summary>
        [DataMember(Name = "optUserIntoEmailMarketing")] public bool OptUserIntoEmailMarketing { get; set; }
    }

    /// <summary>
    /// Client of the profile server's survey endpoints: the user's answers to a survey, and a trial survey answer.
    /// </summary>
    internal class ProfileApi
    {
        private readonly ProfileApiConfiguration _configuration;
        /// <summary>
        /// Supplied by the caller and never disposed here, so the caller owns its lifetime.
        /// </summary>
        private readonly HttpClient _httpClient;

        public ProfileApi(ProfileApiConfiguration configuration, HttpClient httpClient)
        {
            _configuration = configuration;
            _httpClient = httpClient;
        }

        public string BaseUrl { get; set; }

        public async Task<SurveyControllerResponseModel> SurveyAsync(string surveyId, string techSmithId, string product)
        {
            // Each path and query part is escaped, so "a b" becomes "a%20b"; a null product is
            // sent as an empty value, while a null surveyId or techSmithId makes
            // Uri.EscapeDataString throw.
            var request = await RequestAsync(HttpMethod.Get, string.Format("api/v1/survey/{0}/{1}?product={2}",
                Uri.EscapeDataString(surveyId), Uri.EscapeDataString(techSmithId), Uri.EscapeDataString(product ?? string.Empty)));
            // The cast cannot fail, because Read deserializes into the type it is given.
            return (SurveyControllerResponseModel)Read(await SendAsync(request), typeof(SurveyControllerResponseModel));
        }

        public async Task Survey2Async(TrialSurveyRequestModel body)
        {
            var request = await RequestAsync(HttpMethod.Post, "api/v1/survey/trial");
            using (var stream = new MemoryStream())
            {
                // The serializer writes UTF-8 bytes into the stream; these are decoded to a
                // string, and StringContent encodes them again as UTF-8 with the JSON media type.
                new DataContractJsonSerializer(typeof(TrialSurveyRequestModel)).WriteObject(stream, body);
                request.Content = new StringContent(Encoding.UTF8.GetString(stream.ToArray()), Encoding.UTF8, "application/json");
            }
            // The response body is discarded, but a non-success status still throws from
            // SendAsync.
            await SendAsync(request);
        }

        private async Task<HttpRequestMessage> RequestAsync(HttpMethod method, string path)
        {
            // Headers are fetched again for every request; any caching of the token is up to the
            // provider.
            var headers = await _configuration.TokenProvider.GetAuthorizationHeadersAsync();
            var request = new HttpRequestMessage(method, new Uri(new Uri(BaseUrl), path));
            // Only the access token is taken from the returned headers.
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", headers.AccessToken.AccessToken);
            return request;
        }

        private async Task<byte[]> SendAsync(HttpRequestMessage request)
        {
            using (var response = await _httpClient.SendAsync(request))
            {
                // The body is read before the status check, so an error message can include the
                // server's text.
                var content = await response.Content.ReadAsByteArrayAsync();
                if (!response.IsSuccessStatusCode)
                {
                    // For example "404 Not Found: " followed by the body text.
                    throw new HttpRequestException(string.Format("{0} {1}: {2}", (int)response.StatusCode, response.ReasonPhrase, Encoding.UTF8.GetString(content)));
                }
                return content;
            }
        }

        private static object Read(byte[] content, Type type)
        {
            using (var stream = new MemoryStream(content))
            {
                // Malformed JSON makes ReadObject throw instead of returning null.
                return new DataContractJsonSerializer(type).ReadObject(stream);
            }
        }
    }
}

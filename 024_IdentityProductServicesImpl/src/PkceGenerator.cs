using System.Security.Cryptography;
using System.Text;
using Identity.Product.Services.Interfaces;
using Microsoft.IdentityModel.Tokens;

namespace Identity.Product.Services.Impl
{
    public class PkceGenerator : IPkceGenerator
    {
        public string CurrentCodeVerifier { get; private set; }
        public string CurrentCodeChallenge { get; private set; }

        /**
         * Returns a verifier for consumption (or retrieval) by your application.
         *
         * To generate a code verifier:
         * https://auth0.com/docs/api-auth/tutorials/authorization-code-grant-pkce#javascript-sample
         *
         * Per the RFC:
         * https://tools.ietf.org/html/rfc6749#section-4.1
         *
         * The Authorization Code grant type is used to obtain both access
         * tokens and refresh tokens and is optimized for confidential clients.
         * Since this is a redirection-based flow, the client must be capable of
         * interacting with the resource owner's user-agent (typically a web
         * browser) and capable of receiving incoming requests (via redirection)
         * from the authorization server.
         * */
        public string GetCodeVerifier()
        {
            var bytes = new byte[32];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            CurrentCodeVerifier = Base64UrlEncoder.Encode(bytes);
            return CurrentCodeVerifier;
        }

        /**
         * Returns a challenge for consumption (or retrieval) by your application.
         *
         * To generate a code challenge:
         * https://auth0.com/docs/api-auth/tutorials/authorization-code-grant-pkce#appendix-b-generate-code-challenge-sample
         *
         * Takes the following steps:
         * - Takes the code_verifier just generated
         * - Creates a string by using the value to generate a secure hash using SHA256 algorithm
         * - Base-64 URL-encodes the string from the previous step
         **/
        public string GetCodeChallenge(string codeVerifier)
        {
            byte[] bytes;
            using (var sha256 = SHA256.Create())
            {
                bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(codeVerifier));
                CurrentCodeChallenge = Base64UrlEncoder.Encode(bytes);
            }
            return CurrentCodeChallenge;
        }
    }
}

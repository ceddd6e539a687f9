// Stand-in for Identity.Product.Services.Model: the product, the user's profile with its token, user and licence,
// surveys, the key filter by version and the profile cache (an XML file per product in the user's app data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Identity.Product.Services.Model
{
    public class OAuth2Credentials
    {
        public string ClientIdentifier { get; set; }
        public string ClientSecretKey { get; set; }
        public List<string> Scopes { get; set; } = new List<string>();
    }

    public class ProductData
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string LanguageCode { get; set; }
        public bool AllowKeyPolling { get; set; }
        public OAuth2Credentials Credentials { get; set; } = new OAuth2Credentials();
        public List<string> SurveysWanted { get; set; } = new List<string>();
        public object Icon { get; set; }
    }

    public class Token
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTime CreationTime { get; set; }
        public int ExpiresIn { get; set; }
        public string Scope { get; set; }
        public string TokenType { get; set; }
        public string TechSmithId { get; set; }
        public bool IsActivated { get; set; }

        public void MemberwiseCopy(Token other)
        {
            AccessToken = other.AccessToken; RefreshToken = other.RefreshToken; CreationTime = other.CreationTime; ExpiresIn = other.ExpiresIn;
            Scope = other.Scope; TokenType = other.TokenType; TechSmithId = other.TechSmithId; IsActivated = other.IsActivated;
        }

        public void Revoke() => MemberwiseCopy(new Token());
    }

    public class User
    {
        public string DisplayName { get; set; } = string.Empty;
        public string EmailAddress { get; set; } = string.Empty;
        public string FirstName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public string ProfileName { get; set; } = string.Empty;
        public string ProfilePictureUrl { get; set; } = string.Empty;

        public bool Incomplete() => string.IsNullOrEmpty(DisplayName) && string.IsNullOrEmpty(EmailAddress);
    }

    public class License
    {
        public enum KeyTypeEnum { Evaluation, SingleUser, MultiUser }
        public enum KeySourceEnum { Local, TechSmith }

        public string Key { get; set; }
        public KeyTypeEnum KeyType { get; set; }
        public KeySourceEnum KeySource { get; set; }
        public int ProductId { get; set; }
        public string ProductVersion { get; set; }
        public bool IsCounterfeitKey { get; set; }
        public bool KeyRegistered { get; set; }
        public bool RetrieveKeyPending { get; set; }

        public void Clear()
        {
            Key = string.Empty; KeyType = KeyTypeEnum.Evaluation; KeySource = KeySourceEnum.Local; ProductVersion = null;
            IsCounterfeitKey = false; KeyRegistered = false;
        }
    }

    public class SurveyResponse
    {
        public string QuestionText { get; set; }
        public string AnswerText { get; set; }
    }

    public class Survey
    {
        public string Name { get; set; }
        public List<SurveyResponse> SurveyResponses { get; set; } = new List<SurveyResponse>();
    }

    /// <summary>The client's state of the user: the trial fields are the client's, set by its trial manager.</summary>
    public class UserProfile
    {
        public Token Token { get; set; } = new Token();
        public User User { get; set; } = new User();
        public License License { get; set; } = new License();
        public Survey Survey { get; set; } = new Survey();
        public bool HasAccount { get; set; }
        public bool KeyPollingDisabled { get; set; }
        public bool CanFindLostKey { get; set; }
        public int TrialLength { get; set; }
        public int TrialDaysLeft { get; set; }
        public bool TrialIsExtended { get; set; }

        public bool IsSignedIn => !string.IsNullOrEmpty(Token.AccessToken);
        public bool IsRegistered => !string.IsNullOrEmpty(License.Key) && License.KeyType != License.KeyTypeEnum.Evaluation && !License.IsCounterfeitKey;
        public bool RefreshableToken => !string.IsNullOrEmpty(Token.RefreshToken);

        public void OnSignOut()
        {
            Token.Revoke();
            User = new User();
            Survey = new Survey();
        }
    }

    public static class KeyFilterer
    {
        static int Major(string version) => int.TryParse((version ?? "").Split('.')[0], out var m) ? m : -1;

        /// <summary>The genuine keys made for the product's major version.</summary>
        public static IReadOnlyCollection<License> ValidKeysForVersion(List<License> keys, string version) =>
            (keys ?? new List<License>()).Where(k => !k.IsCounterfeitKey && Major(k.ProductVersion) == Major(version)).ToList();

        public static License InvalidKeyWithHighestVersion(List<License> keys, string version) =>
            (keys ?? new List<License>()).Except(ValidKeysForVersion(keys, version)).OrderByDescending(k => Major(k.ProductVersion)).FirstOrDefault();
    }

    public static class ProfileCache
    {
        public class Entry { public Token Token; public User User; public bool HasAccount; }

        static string PathOf(ProductData product) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IdentityProfiles", product.Name + ".xml");

        public static void Write(UserProfile profile, ProductData product)
        {
            var path = PathOf(product);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var s = File.Create(path))
                new XmlSerializer(typeof(Entry)).Serialize(s, new Entry { Token = profile.Token, User = profile.User, HasAccount = profile.HasAccount });
        }

        public static void Restore(UserProfile profile, ProductData product)
        {
            var path = PathOf(product);
            if (!File.Exists(path)) return;
            using (var s = File.OpenRead(path))
            {
                var e = (Entry)new XmlSerializer(typeof(Entry)).Deserialize(s);
                profile.Token.MemberwiseCopy(e.Token);
                profile.User = e.User;
                profile.HasAccount = e.HasAccount;
            }
        }
    }
}

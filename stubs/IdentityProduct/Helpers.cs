// Stand-ins for the small helpers the identity SDK ships with: the logger (TechSmith.Logging, to Trace), the
// do-not-translate marker (NeverTranslateNS, returns its text) and the SDK's resource strings (CommonManagedRes).
using System;
using System.Diagnostics;

namespace TechSmith.Logging
{
    public static class Log
    {
        public static void Info(string message) => Trace.WriteLine(message, "Info");
        public static void Verbose(string message) => Trace.WriteLine(message, "Verbose");
        public static void Warning(string message) => Trace.WriteLine(message, "Warning");
        public static void Error(string message) => Trace.WriteLine(message, "Error");
        public static void Exception(Exception ex) => Trace.WriteLine(ex.ToString(), "Exception");
    }
}

namespace NeverTranslateNS
{
    public static class NeverTranslateClass
    {
        public static string NeverTranslate(string text) => text;
    }
}

namespace CommonManagedRes
{
    public static class IdentityProductSDK
    {
        public static string SignInResponseHtml => "<html><body><h2>You are signed in to {0}.</h2><p>You can close this window.</p></body></html>";
        public static string GeneralErrorResponseHtml => "<html><body><h2>Signing in to {0} failed.</h2><p>Please try again.</p></body></html>";
        public static string NoPermissionResponseHtml => "<html><body><h2>This account may not sign in to {0}.</h2></body></html>";
        public static string KeysFoundLabel => "Software keys for {0} were found in your account. Choose one:";
        public static string CouldNotFindKeyMessage => "No software key for this product was found in your account.";
        public static string CouldNotFindKeyTitle => "Software key not found";
        public static string FoundPrevVersionKey => "Your account holds a key for {0} version {1}, not for this version. Upgrade: {2}  Previous version: {3}";
        public static string KeyEnteredForPrevVersion => "The key you entered is for {0} version {1}. Upgrade: {2}  Previous version: {3}";
    }
}

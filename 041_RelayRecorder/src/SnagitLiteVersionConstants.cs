using System;
using TechSmith.CloudServices.Api.OAuth;
using TechSmith.ExtensibilityFramework.Plugins;

internal static class SnagitLiteVersionConstants
{
    public const String YearRange = "2019-2021";
    public const String CurrYear = "2021";
    public const String CurrMajor = "2";
    public const String CurrMinor = "0";
    public const String CurrMaint = "5";
    public const String CurrBuildNum = "553";
    public const String CompanyName = "Example Vendor";
    /// <summary>
    /// Typed out rather than built from the parts above, so keep them matching.
    /// </summary>
    public const String CurrVersion = "2.0.5.553";
    public const String CurrVersionNoBuild = "2.0.5";
    public const String CurrVersionNumber = "2.0";
}

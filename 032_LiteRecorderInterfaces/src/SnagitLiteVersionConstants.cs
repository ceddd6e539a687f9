/// <summary>
/// Holds compile-time version strings; the full version joins the major, minor, maintenance and
/// build parts with dots, and the shorter forms drop the build or keep only major and minor.
/// </summary>
internal static class SnagitLiteVersionConstants
{
    public const string YearRange = "2019-2021";

    public const string CurrYear = "2021";
    public const string CurrMajor = "2";
    public const string CurrMinor = "0";
    public const string CurrMaint = "5";
    public const string CurrBuildNum = "553";

    public const string CompanyName = "ObsaDex Corporation";

    public const string CurrVersion = CurrMajor + "." + CurrMinor + "." + CurrMaint + "." + CurrBuildNum;
    public const string CurrVersionNoBuild = CurrMajor + "." + CurrMinor + "." + CurrMaint;
    public const string CurrVersionNumber = CurrMajor + "." + CurrMinor;
}

#pragma warning disable CA1812

internal static class SnagitVersionConstants
{
	public const string CurrYear = "2021";
	public const string CurrMajor = "2";
	public const string CurrMinor = "0";
	public const string CurrMaint = "5";
	public const string CurrBuildNum = "553";
	/// <summary>
	/// CurrVersion and the shorter version strings are written out by hand, so they must be kept in
	/// step with the part constants above.
	/// </summary>
	public const string CurrVersion = "2.0.5.553";
	public const string CurrVersionNoBuild = "2.0.5";
	public const string CurrVersionNumber = "2.0";
	public const string ProductName = "ObsaDex Recorder";
	public const string CompanyName = "ObsaDex Corporation";
	public const string ProductNameWithMajorVersion = "ObsaDex Recorder 2";
	/// <summary>
	/// The concatenation with CurrYear happens at compile time, so the year appears only in
	/// CurrYear.
	/// </summary>
	public const string CopyrightCurrentYearOnly = "Copyright © " + CurrYear + " ObsaDex.  All rights reserved.";
}
#pragma warning restore CA1812

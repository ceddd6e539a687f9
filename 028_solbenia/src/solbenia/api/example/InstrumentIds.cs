/*
 * Named int ids for currency pairs. The values are sparse and not grouped by currency: 5, 9 to 11
 * and 15 have no name here, so a loop over a numeric range will hit ids this list does not cover.
 * Because the interface holds only constants, nothing checks them against what the server offers,
 * and changing a value silently changes which instrument the code that uses it refers to.
 */
namespace solbenia.api.example
{
public interface InstrumentIds
{
	
	public const int USD_JPY = 1;
	
	
	public const int USD_CHF = 2;
	
	
	public const int GBP_USD = 3;
	
	
	public const int EUR_USD = 4;
	
	
	public const int GBP_JPY = 6;
	
	
	public const int AUD_USD = 7;
	
	
	public const int USD_CAD = 8;
	
	
	public const int USD_NOK = 12;
	
	
	public const int NZD_USD = 13;
	
	
	public const int USD_SEK = 14;
	
	
	public const int USD_ZAR = 16;
	
	
	public const int AUD_CAD = 17;
	
	
	public const int AUD_JPY = 20;
	
	
	public const int CHF_JPY = 23;
	
	
	public const int EUR_AUD = 30;
	
	
	public const int EUR_CAD = 31;
	
	
	public const int EUR_CHF = 32;
	
	
	public const int EUR_GBP = 34;
	
	
	public const int EUR_JPY = 35;
	
	
	public const int EUR_NZD = 36;
	
	
	public const int ZAR_JPY = 38;
	
	
	public const int EUR_CZK = 39;
	
	
	public const int GBP_CHF = 43;
	
	
	public const int USD_THB = 44;
	
	
	public const int NZD_JPY = 45;
	
	
	public const int EUR_PLN = 46;
	
	
	public const int EUR_HUF = 47;
	
	
	public const int AUD_CHF = 48;
	
	
	public const int AUD_NZD = 49;
	
	
	public const int AUD_SGD = 50;
	
	
	public const int CAD_CHF = 51;
	
	
	public const int CAD_JPY = 52;
	
	
	public const int CHF_NOK = 53;
	
	
	/// <summary>
	/// CHF_SEC, GBP_SEC, NOK_SEC and NZD_SEC keep these spellings, so code that looks them up by
	/// name must use them exactly as written.
	/// </summary>
	public const int CHF_SEC = 54;
	
	
	public const int GBP_CAD = 55;
	
	
	public const int GBP_DKK = 56;
	
	
	public const int GBP_HUF = 57;
	
	
	public const int GBP_NOK = 58;
	
	
	public const int GBP_NZD = 59;
	
	
	public const int GBP_PLN = 60;
	
	
	public const int GBP_SEC = 61;
	
	
	public const int GBP_SGD = 62;
	
	
	public const int GBP_AUD = 63;
	
	
	public const int NOK_SEC = 64;
	
	
	public const int NZD_CAD = 65;
	
	
	public const int NZD_CHF = 66;
	
	
	public const int NZD_DKK = 67;
	
	
	public const int NZD_SEC = 68;
	
	
	public const int NZD_SGD = 69;
	
	
	public const int USD_CZK = 70;
	
	
	public const int USD_DKK = 71;
	
	
	public const int USD_HUF = 72;
	
	
	public const int USD_MXN = 73;
	
	
	public const int USD_PLN = 74;
	
	
	public const int USD_SGD = 75;
	
	
	public const int EUR_SEK = 76;
	
	
	public const int USD_KRW = 77;
	
	
	public const int EUR_KRW = 78;
	
	
	public const int JPY_KRW = 79;
	
	
	public const int SGD_JPY = 80;
	
	
	public const int THB_JPY = 81;
	
	
	public const int EUR_ZAR = 89;
	
	
	public const int EUR_NOK = 90;
	
	
	public const int USD_HKD = 91;
	
	
	public const int EUR_HKD = 95;
	
	
	public const int HKD_JPY = 96;
	
	
	/// <summary>
	/// The highest id in this list; a new constant needs a value not already taken, since
	/// duplicates compile without error.
	/// </summary>
	public const int AUD_HKD = 100;
}
}

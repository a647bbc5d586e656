/*
 * Fixed codes that distinguish 社保, 国保 and 後期高齢者.
 */
namespace ChkEyeCL
{
	/// <summary>
	/// Insurer codes passed to the extraction.
	/// </summary>
	public class SKRType
	{
		public static readonly string SABO = "1";

		public static readonly string KUBO = "2";

		public static readonly string HUGI = "6";
	}
	/// <summary>
	/// Insurer letters used in .UKE file names.
	/// </summary>
	public class SKRName
	{
		public static readonly string SABO = "S";

		public static readonly string KUBO = "K";

		public static readonly string HUGI = "R";
	}
	public class REZType
	{
		public static readonly string MED = "RECEIPTC_";

		public static readonly string DPC = "RECEIPTD_";

		public static readonly string DEN = "RECEIPTS_";
	}
}

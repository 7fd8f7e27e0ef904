using System;
using Microsoft.Win32;
 
namespace GoogleAnalytics
{
    /// <summary>
    /// Reads the marketing codes (MID and CGID) from the registry
    /// </summary>
	public class MarketingUtils
	{
        /// <summary>
        /// Registry key holding the marketing codes
        /// </summary>
		public static readonly string ZENLAVO_LM_REG_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Checkpoint\Zenlavo";
		private static readonly string REG_ENTRY_MID = "MID";
       	private static readonly string DEFAULT_MID = "000000";
		private static readonly string REG_ENTRY_CGID = "CGID";
		private static readonly string DEFAULT_CGID = "000000";
        private static bool sm_MarketingCodesRead = false;

        /// <summary>
        /// Marketing MID code
        /// </summary>
		public static string sm_MID = DEFAULT_MID;
        /// <summary>
        /// Marketing CGID code
        /// </summary>
		public static string sm_CGID = DEFAULT_CGID;

        /// <summary>
        /// Call to read in "marketing" codes for CGID and MID from registry.
        /// </summary>
		public static void LoadMarketingCodes()
		{
            // Set only after a non-null read, so a missing key means later calls read again.
            if (sm_MarketingCodesRead)
                return;
			try
			{
				// Null when the key or the value is missing (Mono gives a default for a missing key).
				object mid = Registry.GetValue(ZENLAVO_LM_REG_KEY, REG_ENTRY_MID, null);
				if (mid != null)
				{
					// A non-string value, such as a DWORD, throws here, and the default stays.
					sm_MID = (string) mid;
					sm_MarketingCodesRead = true;
				}
			}
			catch (Exception)
			{
			}
			// A separate try, so a failed MID read still lets CGID load.
			try
			{
				object cgid = Registry.GetValue(ZENLAVO_LM_REG_KEY, REG_ENTRY_CGID, null);
				if (cgid != null)
				{
					sm_CGID = (string) cgid;
					sm_MarketingCodesRead = true;
				}
			}
			catch (Exception)
			{
			}
		}
	}
}

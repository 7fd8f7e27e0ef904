/*
 * Loads the marketing codes, then prints both to the console.
 */
using System;
using GoogleAnalytics;

class Program
{
    static void Main()
    {
        MarketingUtils.LoadMarketingCodes();
        Console.WriteLine("MID: " + MarketingUtils.sm_MID);
        Console.WriteLine("CGID: " + MarketingUtils.sm_CGID);
    }
}

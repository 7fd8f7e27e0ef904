/*
 * Tests how loading marketing codes from the local-machine registry fills two static fields. xUnit
 * builds a new instance per test, so the constructor resets the key, the private read flag and the
 * defaults before every test.
 */
using System.Reflection;
using GoogleAnalytics;
using Microsoft.Win32;
using Xunit;

public class MarketingUtilsTests
{
    static readonly string Key = MarketingUtils.ZENLAVO_LM_REG_KEY;

    public MarketingUtilsTests()
    {
        // Cuts the hive name before the first backslash to get a path relative to LocalMachine;
        // false avoids throwing when the key is absent.
        Registry.LocalMachine.DeleteSubKeyTree(Key.Substring(Key.IndexOf('\\') + 1), false);
        // Clears the private flag so a load done by an earlier test doesn't block this one.
        typeof(MarketingUtils).GetField("sm_MarketingCodesRead", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        MarketingUtils.sm_MID = MarketingUtils.sm_CGID = "000000";
    }

    [Fact]
    public void LoadsBothCodes()
    {
        Registry.SetValue(Key, "MID", "123456");
        Registry.SetValue(Key, "CGID", "654321");
        MarketingUtils.LoadMarketingCodes();
        Assert.Equal("123456", MarketingUtils.sm_MID);
        Assert.Equal("654321", MarketingUtils.sm_CGID);
    }

    [Fact]
    public void MissingKeyKeepsDefaultsUntilARead()
    {
        MarketingUtils.LoadMarketingCodes();
        Assert.Equal("000000", MarketingUtils.sm_MID);
        Assert.Equal("000000", MarketingUtils.sm_CGID);
        Registry.SetValue(Key, "MID", "123456");
        MarketingUtils.LoadMarketingCodes();
        Assert.Equal("123456", MarketingUtils.sm_MID);
        // After a successful read, later registry changes are expected to be ignored.
        Registry.SetValue(Key, "MID", "222222");
        MarketingUtils.LoadMarketingCodes();
        Assert.Equal("123456", MarketingUtils.sm_MID);
    }

    [Fact]
    public void NonStringMidKeepsDefaultWhileCgidLoads()
    {
        // An int is stored as a DWORD, so MID is not a string value.
        Registry.SetValue(Key, "MID", 7);
        Registry.SetValue(Key, "CGID", "654321");
        MarketingUtils.LoadMarketingCodes();
        Assert.Equal("000000", MarketingUtils.sm_MID);
        Assert.Equal("654321", MarketingUtils.sm_CGID);
    }
}

/*
 * Checks the wizard pages and setup dialogs through host jobs that return report lines, and calls
 * CalculateBaudrateError directly on a page built in raw memory. BaudrateError writes the clock
 * and the multiplier at fixed offsets and presets the error to NaN. That way, a rejected call that
 * never writes the error can be seen, and the helper returns the call's 1 or 0. The baud-rate
 * theories trace rounding, tie breaking and rejection through that helper.
 */
extern alias Part3;
// 003_part, the setup component's wizard and dialogs: jobs S3-S7 through the host's job code, and the
// rules they rest on.
using System;
using System.IO;
using Xunit;
using M = Part3::Module1;

public unsafe class SetupWizardTests
{
    public SetupWizardTests() => Stub.Init();

    private static string Data(string name) => SetupTests.Data("wizard/" + name);

    [Fact]
    public void WizardPagesBindActivateAndRelayAndTheBaudRatePageRatesTheRates()
    {
        var lines = SetupWizardJobs.Wizard(Data("wizard.txt"));
        // While no page is active, idle counts 0 to 3 give 1 1 1 0.
        Assert.Equal("sheet: OnInitDialog 1; kick idle with no page active, idle count 0 1 2 3: 1 1 1 0", lines[0]);
        Assert.Equal("communication page: controls 3114 3001 3055 3119 bound; parent sheet kept; OnSetActive 1, flag 1", lines[1]);
        Assert.Equal("  kick idle 0 relayed to the page: 0; wizard buttons: Back off, Next on, Finish off", lines[2]);
        Assert.Equal("clock page: controls 3041 3107 3109 3113 3112 3128 bound; OnSetActive 1, flag 1", lines[3]);
        Assert.Equal("baud rate page: control 3115 bound; OnSetActive 1, flag 1", lines[5]);
        // At the job's clock, 600 and 1200 bps have no setting; the other rates report a signed
        // error percentage.
        Assert.Equal(new[] { "  600 bps: not possible", "  1200 bps: not possible", "  2400 bps: error 0.16 %", "  9600 bps: error 0.16 %", "  115200 bps: error -1.36 %" },
            lines.GetRange(8, 5));
        Assert.Equal("pin settings page: OnSetActive 1, flag 1; direction FF, setting 5A: boxes 3002-3008 1111111, 3009-3015 0011010", lines[13]);
        Assert.Equal("power page: OnSetActive 1, flag 1; 3077 on, 3079 off, 3081 off -> 3057 enabled; 3079 enabled, on; 3081 enabled, off", lines[15]);
        Assert.Equal("  kick idle 0 relayed to the page: 0; wizard buttons: Back on, Next off, Finish on", lines[16]);
    }

    [Fact]
    public void PinSettingsShowTheMasksAndOKRebuildsThemWithBit64Clear()
    {
        // The boxes map to bits 7, 5, 4, 3, 2, 1, 0 in order, so bit 6 (value 64) has no box; 5A
        // therefore shows 0011010. Toggling 3003 clears bit 5 of FF, and toggling 3015 sets bit 0
        // of 5A. OK then rebuilds 9F and 1B with bit 6 clear.
        Assert.Equal(new[]
        {
            "pin settings dialog, direction FF, setting 5A: boxes 3002-3008 1111111, 3009-3015 0011010",
            "  the user toggles 3003 3015: boxes 3002-3008 1011111, 3009-3015 0011011",
            "  OK: direction 9F, setting 1B, dialog ended with 1",
            "pin settings page, direction FF, setting 5A: boxes 3002-3008 1111111, 3009-3015 0011010",
        }, SetupWizardJobs.PinSettings(Data("pins.txt")));
    }

    [Fact]
    public void PowerBox3077EnablesThePairAndPicks3079WhenNeitherIsChecked()
    {
        // Checking 3077 enables 3057, 3079 and 3081, and when neither of the pair is checked, 3079
        // becomes checked. With 3077 off, all three are disabled and the pair keeps its states.
        Assert.Equal(new[]
        {
            "power dialog: 3077 on, 3079 off, 3081 off -> 3057 enabled; 3079 enabled, on; 3081 enabled, off",
            "power page: 3077 on, 3079 off, 3081 off -> 3057 enabled; 3079 enabled, on; 3081 enabled, off",
            "power dialog: 3077 on, 3079 off, 3081 on -> 3057 enabled; 3079 enabled, off; 3081 enabled, on",
            "power page: 3077 on, 3079 off, 3081 on -> 3057 enabled; 3079 enabled, off; 3081 enabled, on",
            "power dialog: 3077 off, 3079 on, 3081 off -> 3057 disabled; 3079 disabled, on; 3081 disabled, off",
            "power page: 3077 off, 3079 on, 3081 off -> 3057 disabled; 3079 disabled, on; 3081 disabled, off",
        }, SetupWizardJobs.Power(Data("power.txt")));
    }

    [Fact]
    public void EndianModeChecksFromTheFlagAndStoresThePick()
    {
        // Flag 1 checks 3141 and flag 0 checks 3142; OK stores 1 for 3141 and 0 for 3142.
        Assert.Equal(new[]
        {
            "flag 1: init 3141 on, 3142 off; the user picks 3142; OK: flag 0, dialog ended with 1",
            "flag 0: init 3141 off, 3142 on; the user picks 3141; OK: flag 1, dialog ended with 1",
            "flag 0: init 3141 off, 3142 on; the user picks 3142; OK: flag 0, dialog ended with 1",
        }, SetupWizardJobs.EndianMode(Data("endian.txt")));
    }

    [Fact]
    public void HexEditLetsHexDigitsAndControlKeysThroughUpToEight()
    {
        // In hex mode, 1, 2, a and b are kept, while - and G are dropped. \b erases b, z is
        // dropped, 34567 fills the eighth place, and 890 is refused, leaving 12a34567. With any
        // key allowed, \b erases the G instead.
        Assert.Equal(new[]
        {
            "hex only: text limit 8; keys 12ab-G\\bz34567890 leave \"12a34567\"",
            "any key: no text limit; keys 12ab-G\\bz34567890 leave \"12ab-z34567890\"",
        }, SetupWizardJobs.HexKeys(Data("keys.txt")));
    }

    [Fact]
    public void HexOnlyModeDropsCode163ThoughItIsNoPrintableKey()
    {
        string file = Path.GetTempFileName();
        try
        {
            // The key list holds the single character with code 163.
            File.WriteAllText(file, "hex \u00a3\n");
            Assert.EndsWith("leave \"\"", SetupWizardJobs.HexKeys(file)[0]);
        }
        finally { File.Delete(file); }
    }

    private static int BaudrateError(double clock, int multiplier, uint rate, out double error)
    {
        // The page is only raw memory of the page's size; just the two fields the calculation
        // reads are written.
        var page = (Part3::CWizPageBaudrate*)Stub.New((uint)sizeof(Part3::CWizPageBaudrate));
        *(double*)((byte*)page + 328) = clock;
        *(int*)((byte*)page + 296) = multiplier;
        // NaN marks an error value the call never wrote.
        double e = double.NaN;
        int ok = M.CalculateBaudrateError(page, rate, &e);
        error = e;
        return ok;
    }

    [Theory]
    [InlineData(9649u, 9600u)]   // the rate is rounded to its hundred, 50 up
    [InlineData(9650u, 9700u)]
    public void BaudrateErrorRoundsTheRateToAHundred(uint rate, uint rounded)
    {
        // At 20 MHz with multiplier 16, both rates are accepted, and each gives the same error as
        // its rounded hundred.
        Assert.Equal(1, BaudrateError(20000000, 16, rate, out double error));
        BaudrateError(20000000, 16, rounded, out double expected);
        Assert.Equal(expected, error);
    }

    [Fact]
    public void BaudrateErrorTakesTheLowerSettingOnATie()
    {
        // 1766400 / (16 * 9600) - 1 = 10.5: setting 10, so 1766400 / (11 * 153600) - 1
        Assert.Equal(1, BaudrateError(1766400, 16, 9600, out double error));
        // 1766400 / 1689600 - 1 = 0.04545, which is reported as 4.545 percent. The precision
        // argument compares to three decimals.
        Assert.Equal(4.545, error, 3);
    }

    [Theory]
    [InlineData(20000000, 1199u)]   // under 1200, before rounding
    [InlineData(100000, 9600u)]     // the clock is too slow: no setting at all
    public void BaudrateErrorRejectsAndLeavesTheErrorAlone(double clock, uint rate)
    {
        // 1199 is refused before rounding could lift it to 1200. For the slow clock, 100000 / (16
        // * 9600) - 1 is about -0.35, so no setting exists. In both cases the call returns 0 and
        // the error stays NaN.
        Assert.Equal(0, BaudrateError(clock, 16, rate, out double error));
        Assert.True(double.IsNaN(error));
    }
}

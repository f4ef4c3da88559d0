/*
 * Runs the program end to end through RunningProgram and checks the order of its input reports as
 * the dongle and its key change.
 */
namespace APProtect.Tests;

public class ProgramTests
{
    [Fact]
    public void StartsAndBlocksInputWhileNoDongleIsRegistered()
    {
        using var program = new RunningProgram();
        program.Start();
        program.Expect("input blocked");
    }

    [Fact]
    public void DonglesKeyReleasesInputWhileItIsIn()
    {
        using var program = new RunningProgram();
        program.PlugInDongle();
        program.Start();
        program.Expect("input blocked");
        program.KeyIn();
        program.Expect("input released");
        program.KeyOut();
        program.Expect("input blocked");
    }

    [Fact]
    public void UnpluggingTheDongleBlocksInput()
    {
        using var program = new RunningProgram();
        program.PlugInDongle();
        program.KeyIn();
        // With the key already in before start, the first report is a release rather than a block.
        program.Start();
        program.Expect("input released");
        program.Unplug();
        program.Expect("input blocked");
    }
}

public class DongleSearchTests
{
    /// <summary>
    /// Kept short because a passing test waits out this whole span.
    /// </summary>
    static readonly TimeSpan Ticks = TimeSpan.FromSeconds(3);

    [Fact]
    public void PortsRegisteredUnderOtherNamesAreNeverTaken()
    {
        using var program = new RunningProgram();
        // The value name goes to the dongle stub after COM7; keying in must then bring no report.
        program.PlugInDongle(@"\Device\Serial0");
        program.Start();
        program.Expect("input blocked");
        program.KeyIn();
        program.ExpectNoReportFor(Ticks);
    }
}

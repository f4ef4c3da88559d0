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
}

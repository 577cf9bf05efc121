using Xunit;

public class SmokeTests
{
	[Fact]
	public void GarageOpens()
	{
		Assert.Contains("BusName: Bus 1", HostRun.Run("show\n"));
	}
}

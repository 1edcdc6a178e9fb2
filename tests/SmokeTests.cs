using Xunit;
using static Tests.Play;

namespace Tests
{
	public class SmokeTests
	{
		[Fact]
		public void LoadSceneOpensTheSceneAskedFor ()
		{
			Start ("LoadScene");
			Global.toLoadScene = "CalendarScene";
			Do ("wait 1", "scene");
			Assert.Contains ("scene: CalendarScene", Log);
		}
	}
}

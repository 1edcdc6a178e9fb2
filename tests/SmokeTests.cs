using Xunit;
using static Tests.Play;

namespace Tests
{
	public class SmokeTests
	{
		[Fact]
		public void LoadSceneOpensTheSceneAskedFor ()
		{
			Global.toLoadScene = "CalendarScene";
			Start ("LoadScene");
			Do ("wait 1", "scene");
			Assert.Contains ("scene: CalendarScene", Log);
		}
	}
}

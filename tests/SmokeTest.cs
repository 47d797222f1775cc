using Xunit;

public class SmokeTest : GameTest
{
	[Fact]
	public void SplashReachesMainMenu()
	{
		Start();
		Do("wait 400");
		Assert.Equal(GlobalSettings.SCENE_MENU_A, Scene);
	}
}

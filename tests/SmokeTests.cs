using Xunit;

public class SmokeTests : GameTest
{
	[Fact]
	public void MenuShows()
	{
		string shown = Play("wait 1", "show");
		Assert.Contains("new game: New game", shown);
		Assert.Contains("OK", Post("/index.php/ajax/Common/Score/addScore", "userId", "x", "gameType", "3", "score", "5", "app_id", "2"));
	}
}

// The menu and the iTween sample's info, played through the example's commands.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using com.soomla.unity;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The score actions used below, addScore and getHighScores, are appended to this prefix.
	/// </summary>
	const string Scores = "/index.php/ajax/Common/Score/";
	const string Users = "/index.php/ajax/Common/User/addOrModifyUser";

	[Fact]
	public void MenusOpenAndComeBack()
	{
		// Each step of the menu is checked through the "show" text: it lists the labels on screen
		// as "name: text" lines, so a submenu's labels appear and the main menu's labels
		// disappear.
		string shown = Play("wait 1", "tap new game", "wait 1", "show");
		Assert.Contains("title: New game\n3 min: 3 min\n5 min: 5 min\n10 min: 10 min\nback: Back\n", shown);
		// The main menu's entry must be gone while the submenu is open, so both menus cannot be on
		// screen at once.
		Assert.DoesNotContain("new game: New game", shown);
		shown = Play("tap back", "wait 1", "show");
		Assert.Contains("title: Roulette\nnew game: New game\nadd time: Add time\nrankings: Rankings\n", shown);
		Assert.DoesNotContain("3 min", shown);
		Assert.Contains("title: Add time\n5% button: +5% time\n", Play("tap add time", "wait 1", "show"));
		Assert.Contains("title: Roulette\n", Play("tap back", "wait 1", "show"));
		Assert.Contains("title: Rankings\n3 min ranking: 3 min\n", Play("tap rankings", "wait 1", "show"));
		Assert.Contains("title: Roulette\n", Play("tap back", "wait 1", "show"));
	}

	[Fact]
	public void FiveMinutesGameLastsThreeHundredSeconds()
	{
		// After one second of play, a 5 minute game of 300 seconds shows 4:59.
		string shown = Play("wait 1", "tap new game", "wait 1", "tap 5 min", "wait 1", "show");
		Assert.Equal("GameplayScene", Application.loadedLevelName);
		Assert.Equal(300, Find<GameInfo>("GameInfo").gameTimeInSeconds);
		Assert.Contains("time: 4:59\n", shown);
	}

	// The best bonus bought counts, not the sum of all bought.
	[Fact]
	public void BoughtTwentyFivePercentLengthensTenMinutesGame()
	{
		// Both bonuses are recorded as bought before the game starts. For 600 seconds, 5% alone
		// would give 630 and the sum of 30% would give 780, but the test expects 750, which is 25%
		// only.
		StoreInventory.RecordPurchaseForTest("buy_five_percent");
		StoreInventory.RecordPurchaseForTest("buy_twenty_five_percent");
		string shown = Play("wait 1", "tap new game", "wait 1", "tap 10 min", "wait 1", "show");
		Assert.Equal(750, Find<GameInfo>("GameInfo").gameTimeInSeconds);
		// With 750 seconds, or 12:30, one second of waiting leaves 12:29.
		Assert.Contains("time: 12:29\n", shown);
	}

	[Fact]
	public void StoreLeavesItemsUnpaid()
	{
		// Printed returns the output printed while the commands run. Here the purchase is never
		// completed and the restore finds nothing.
		string printed = Printed("wait 1", "tap add time", "wait 1", "tap 5% button", "wait 1", "tap restore", "wait 1");
		Assert.Contains("the purchase of 5% more time (buy_five_percent) is not completed", printed);
		Assert.Contains("nothing restored", printed);
		string shown = Play("show");
		// The unpaid item must not count as owned, so no button is faded.
		Assert.False(StoreInventory.NonConsumableItemExists("buy_five_percent"));
		Assert.Contains("5% button: +5% time\n10% button: +10% time\n25% button: +25% time\n", shown);
		Assert.DoesNotContain("(faded)", shown);
		// The back button still works after the failed purchase and restore.
		Assert.Contains("title: Roulette\n", Play("tap back", "wait 1", "show"));
	}

	[Fact]
	public void BuyingTenPercentGreysFiveAndTenPercent()
	{
		Play("wait 1", "tap add time", "wait 1");
		// The purchase is recorded while the Add time menu is already open, so the buttons must
		// change without the menu being reopened.
		StoreInventory.RecordPurchaseForTest("buy_ten_percent");
		string shown = Play("show");
		// Buying 10% fades the 5% and 10% buttons, since neither would add more time. The 25%
		// button stays active.
		Assert.Contains("5% button: +5% time (faded)\n10% button: +10% time (faded)\n25% button: +25% time\n", shown);
		// A faded button's tk2dUIItem is also disabled, so it cannot be tapped again.
		Assert.False(Find<tk2dUIItem>("10% button").enabled);
		Assert.True(Find<tk2dUIItem>("25% button").enabled);
	}

	// Back in the menu after a game, a purchase still greys the bought buttons: the store's handlers
	// of the menu left behind must not stand in the way.
	[Fact]
	public void PurchaseAfterGameGreysBoughtButtons()
	{
		// The Add time menu is opened once before the game, so the store's handlers from that
		// first menu are still around when the menu is reached again through pause and menu.
		Play("wait 1", "tap add time", "wait 1", "tap back", "wait 1", "tap new game", "wait 1", "tap 3 min", "wait 1",
			"tap pause", "wait 1", "tap menu", "wait 1", "tap add time", "wait 1");
		StoreInventory.RecordPurchaseForTest("buy_five_percent");
		Assert.Contains("5% button: +5% time (faded)\n10% button: +10% time\n", Play("show"));
	}

	[Fact]
	public void RankingsShowServersBestScores()
	{
		// StartServer gives a separate server for this test, and UseServer points the game at it,
		// so no scores from other tests show up in the rankings.
		string server = StartServer("NO");
		UseServer(server);
		// Fresh Guid ids make sure the three users are new on the server.
		string[] users = { Guid.NewGuid().ToString(), Guid.NewGuid().ToString(), Guid.NewGuid().ToString() };
		string[] names = { "Ala", "Ola", "Ela" };
		string[] scores = { "1200", "3400", "800" };
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal("OK", PostTo(server, Users, "userId", users[i], "userName", names[i], "app_id", "2"));
			// Game type 5 is the list that the "5 min ranking" button shows.
			Assert.Equal("OK", PostTo(server, Scores + "addScore", "userId", users[i], "gameType", "5", "score", scores[i], "app_id", "2"));
		}
		string shown = Play("wait 1", "tap rankings", "wait 1", "tap 5 min ranking", "wait 1", "show");
		// Rows are sorted by score from high to low: 3400, 1200, 800.
		Assert.Contains("title: Top 10\nposition 1: 1.\nname 1: Ola\nscore 1: 3400\nposition 2: 2.\nname 2: Ala\nscore 2: 1200\n"
			+ "position 3: 3.\nname 3: Ela\nscore 3: 800\nback: Back\n", shown);
		// No one played 3 minutes on this server: the rows of the 5 minutes' list go.
		shown = Play("tap back", "wait 1", "tap 3 min ranking", "wait 1", "show");
		Assert.Contains("title: Top 10\n", shown);
		Assert.DoesNotContain("position", shown);
	}

	[Fact]
	public void PlayerGetsIdOnceAndNameAnonymous()
	{
		// An id must already be stored before any command is played, and it has to parse as a
		// Guid.
		string id = PlayerPrefs.GetString("userId");
		Guid guid;
		Assert.True(Guid.TryParse(id, out guid));
		// Reloading the Menu scene keeps the same id, so it is not made again.
		Play("load Menu", "wait 1");
		Assert.Equal(id, PlayerPrefs.GetString("userId"));

		// With no name set, asking for the user name stores "anonymous" once a second of play has
		// passed.
		Find<ServerRegisterUserController>("ServerRegisterUserController").GetUserName();
		Play("wait 1");
		Assert.Equal("anonymous", PlayerPrefs.GetString("userName"));
		// A new game type makes this one score the only entry in its high-score list.
		string gameType = Guid.NewGuid().ToString();
		Post(Scores + "addScore", "userId", id, "gameType", gameType, "score", "10", "app_id", "2");
		Assert.Contains("\"userName\":\"anonymous\"", Post(Scores + "getHighScores", "userId", "", "gameType", gameType, "positions", "10", "rank", "0", "app_id", "2"));
	}

	[Fact]
	public void BrandedGraphicIsDownloadedShownAndSaved()
	{
		byte[] png;
		string date;
		// The image bytes and date are fetched straight from the server so the game's results can
		// be compared with them.
		using (HttpClient client = Direct())
		{
			png = client.GetByteArrayAsync(Server + "/img/brand/2/brandedGraphic.png").Result;
			date = client.GetStringAsync(Server + "/index.php/ajax/Common/Settings/getBrandImgDate?app_id=2").Result;
		}
		string card = Path.Combine(Application.persistentDataPath, "card.png");
		// The saved card is deleted first, so finding it afterwards shows that the game saved it.
		File.Delete(card);
		string shown = Play("load Menu", "wait 1", "show");
		Assert.DoesNotContain("default brand", shown);
		Renderer plane = Find<Renderer>("brand image");
		Assert.True(plane.gameObject.activeInHierarchy);
		// The texture shown, encoded again as PNG, must match the downloaded bytes exactly.
		Assert.Equal(png, ((Texture2D)plane.material.mainTexture).EncodeToPNG());
		Assert.Equal(png, File.ReadAllBytes(card));
		Assert.Equal(date, PlayerPrefs.GetString("imageDate"));

		// The check for a newer one: the same date downloads nothing, another date downloads again.
		ServerBrandedGraphicsController brand = Find<ServerBrandedGraphicsController>("ServerBrandedGraphicsController");
		// Deleting the card again shows whether a check downloads anything.
		File.Delete(card);
		brand.CheckIfNewBrandedGraphicsAppeared();
		Play("wait 0.1");
		// The stored date equals the server's date, so nothing is downloaded.
		Assert.False(File.Exists(card));
		// An older stored date differs from the server's date, which makes the next check download
		// the image again.
		PlayerPrefs.SetString("imageDate", "2000-01-01 00:00:00");
		brand.CheckIfNewBrandedGraphicsAppeared();
		Play("wait 0.1");
		Assert.Equal(png, File.ReadAllBytes(card));
		Assert.Equal(date, PlayerPrefs.GetString("imageDate"));
	}

	[Fact]
	public void DefaultBrandStaysWithoutServer()
	{
		// With the server unreachable, the default brand text stays, the image plane stays
		// inactive and no date is stored.
		UseServer("http://127.0.0.1:9");
		string shown = Play("load Menu", "wait 1", "show");
		Assert.Contains("default brand: Roulette\n", shown);
		Assert.False(Find<Renderer>("brand image").gameObject.activeInHierarchy);
		Assert.False(PlayerPrefs.HasKey("imageDate"));
	}

	[Fact]
	public void NewsletterAlertSignsUpMail()
	{
		string shown = Play("wait 1", "tap newsletter", "wait 1", "show");
		Assert.Contains("alert title: Newsletter\nalert message: Sign up for news of the game?\n", shown);
		shown = Play("tap ok", "wait 1", "show");
		Assert.Contains("alert title: Your e-mail\nalert message: We will send you news of the game\n", shown);
		Assert.DoesNotContain("Newsletter", shown);
		// A typed address accepted with OK closes every alert.
		shown = Play("type mail a@b.c", "tap ok", "wait 1", "show");
		Assert.DoesNotContain("alert", shown);
	}

	// The server refuses an empty address: the mail alert stays until Cancel.
	[Fact]
	public void EmptyMailIsRefusedAndCancelDismisses()
	{
		// OK is tapped a second time without typing, so the address is empty.
		string shown = Play("wait 1", "tap newsletter", "wait 1", "tap ok", "wait 1", "tap ok", "wait 1", "show");
		Assert.Contains("alert title: Your e-mail\n", shown);
		shown = Play("tap cancel", "wait 1", "show");
		Assert.DoesNotContain("alert", shown);
		// Cancel returns to the main menu.
		Assert.Contains("new game: New game\n", shown);
	}

	[Fact]
	public void SampleInfoLinkOpensUrl()
	{
		// The link is tapped by its own text, and the printed output records each URL that was
		// opened.
		string printed = Printed("load iTweenTest", "wait 0.1", "tap http://itween.pixelplacement.com", "wait 0.1");
		string shown = Play("show");
		Assert.Contains("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:\n[http://itween.pixelplacement.com]\n", shown);
		Assert.StartsWith("iTween can spin, shake, punch, move", shown);
		// Exactly one OpenURL line must appear, so a single tap opens the link only once.
		string[] opened = printed.Split('\n').Where(line => line.StartsWith("OpenURL: ")).ToArray();
		Assert.Equal(new[] { "OpenURL: http://itween.pixelplacement.com" }, opened);
	}
}

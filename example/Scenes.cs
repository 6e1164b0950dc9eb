// The host's part: the game's scenes, built in code as the Unity editor would have wired them, in their plainest
// form: every object the scripts find by name or reference by field, with blank placeholders for art and sound.
// World units are screen pixels (640 x 960, origin bottom left); the camera looks along +z.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds every scene in code: each builder makes its camera first, then creates the objects and
/// ties the controllers to one another through their public fields. Objects sit at screen-pixel
/// coordinates, and lower z puts them nearer the camera.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registers each builder under a build index and a name. Start in Commands calls this before
	/// Host.Load("Menu"), so every scene must be registered before its name is loaded.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene(0, "Menu", Menu);
		Host.RegisterScene(1, "GameplayScene", Gameplay);
		Host.RegisterScene(2, "iTweenTest", ITweenTest);
	}

	static void Menu()
	{
		Camera();
		// The navigation controller reaches each menu part through the fields filled below, and
		// each part reaches it back through MenuPart.
		var navigation = Make("MenuNavigationController", null, 0, 0).AddComponent<MenuNavigationController>();
		var store = Make("InAppController", null, 0, 0).AddComponent<InAppController>();
		var gameInfo = Make("GameInfo", null, 0, 0).AddComponent<GameInfo>();
		// Sets the tag so that a lookup by the tag "gameinfo" finds this object.
		gameInfo.tag = "gameinfo";
		var register = Make("ServerRegisterUserController", null, 0, 0).AddComponent<ServerRegisterUserController>();
		// The push manager here only logs a line when asked for a device token.
		register.pushManager = Make("ECPNManager", null, 0, 0).AddComponent<ECPNManager>();
		var rankingList = Make("ServerRankingListController", null, 0, 0).AddComponent<ServerRankingListController>();
		var mail = Make("ServerMailController", null, 0, 0).AddComponent<ServerMailController>();

		// Each part's buttons send their click message to the part's own object, so tapping "new
		// game" calls NewGamePressed on this controller. Buttons stand at x 320, 100 apart, from y
		// 560 down.
		var main = MenuPart<MenuMainController>("Roulette", navigation, store);
		main.newGameButton = Button("new game", null, 320, 560, "New game", main.gameObject, "NewGamePressed");
		main.addTimeButton = Button("add time", null, 320, 460, "Add time", main.gameObject, "AddTimePressed");
		main.rankingsButton = Button("rankings", null, 320, 360, "Rankings", main.gameObject, "RankingsPressed");
		navigation.menuMainController = main;

		var newGame = MenuPart<MenuNewGameController>("New game", navigation, store);
		newGame.threeMinButton = Button("3 min", null, 320, 560, "3 min", newGame.gameObject, "ThreeMinPressed");
		newGame.fiveMinButton = Button("5 min", null, 320, 460, "5 min", newGame.gameObject, "FiveMinPressed");
		newGame.tenMinButton = Button("10 min", null, 320, 360, "10 min", newGame.gameObject, "TenMinPressed");
		// Several parts have a button named "back". A lookup by name, as Spot does, keeps only
		// active objects and tries those on the screen first.
		newGame.backButton = Button("back", null, 320, 260, "Back", newGame.gameObject, "BackPressed");
		newGame.gameInfo = gameInfo;
		navigation.menuNewGameController = newGame;

		var addTime = MenuPart<MenuAddTimeController>("Add time", navigation, store);
		addTime.fivePercentButton = Button("5% button", null, 320, 560, "+5% time", addTime.gameObject, "FivePercentPressed");
		addTime.tenPercentButton = Button("10% button", null, 320, 460, "+10% time", addTime.gameObject, "TenPercentPressed");
		addTime.twentyFivePercentButton = Button("25% button", null, 320, 360, "+25% time", addTime.gameObject, "TwentyFivePercentPressed");
		addTime.restoreButton = Button("restore", null, 320, 260, "Restore purchases", addTime.gameObject, "RestorePressed");
		addTime.backButton = Button("back", null, 320, 160, "Back", addTime.gameObject, "BackPressed");
		navigation.menuAddTimeController = addTime;
		// The store gets the add-time part too, besides the navigation controller.
		store.menuAddTimeController = addTime;

		var rankings = MenuPart<MenuRankingsController>("Rankings", navigation, store);
		rankings.threeMinButton = Button("3 min ranking", null, 320, 560, "3 min", rankings.gameObject, "ThreeMinPressed");
		rankings.fiveMinButton = Button("5 min ranking", null, 320, 460, "5 min", rankings.gameObject, "FiveMinPressed");
		rankings.tenMinButton = Button("10 min ranking", null, 320, 360, "10 min", rankings.gameObject, "TenMinPressed");
		rankings.backButton = Button("back", null, 320, 260, "Back", rankings.gameObject, "BackPressed");
		navigation.menuRankingsController = rankings;

		var table = MenuPart<MenuRankingsTableController>("Top 10", navigation, store);
		table.table = Make("table", null, 320, 450);
		var rows = new List<tk2dTextMesh>[] { new List<tk2dTextMesh>(), new List<tk2dTextMesh>(), new List<tk2dTextMesh>() };
		// Ten rows 45 apart, from y 680 down to y 275 for row index 9. Position, name and score
		// meshes go into three arrays at the same index, so index i is one row of the table. They
		// start empty, so Show lists none of them until they are filled.
		for (int row = 0; row < 10; row++)
		{
			rows[0].Add(Text("position " + (row + 1), table.table, 80, 680 - row * 45, ""));
			rows[1].Add(Text("name " + (row + 1), table.table, 260, 680 - row * 45, ""));
			rows[2].Add(Text("score " + (row + 1), table.table, 520, 680 - row * 45, ""));
		}
		table.positionMeshes = rows[0].ToArray();
		table.nameMeshes = rows[1].ToArray();
		table.scoreMeshes = rows[2].ToArray();
		table.backButton = Button("back", null, 320, 160, "Back", table.gameObject, "BackPressed");
		// The table and the ranking-list controller hold each other.
		table.serverRankingListController = rankingList;
		rankingList.menuRankingsTableController = table;
		navigation.menuRankingsTableController = table;

		var brand = Make("ServerBrandedGraphicsController", null, 0, 0).AddComponent<ServerBrandedGraphicsController>();
		// The brand plane starts inactive with only a Renderer, while the plain "Roulette" text at
		// the same spot serves as the default graphic.
		GameObject brandPlane = Make("brand image", null, 320, 80);
		brandPlane.AddComponent<Renderer>();
		brandPlane.SetActive(false);
		brand.brandedImagePlane = new[] { brandPlane };
		brand.defaultGraphic = new[] { Text("default brand", null, 320, 80, "Roulette").gameObject };

		// Built before the other alerts because both of them get it as their next alert.
		var mailAlert = Alert<AlertMailController>("mail alert", "Your e-mail", "We will send you news of the game", null);
		// The field is made under alertGO, which Alert has already moved to z -10, so it takes
		// that z and stands in front of the dimmer.
		GameObject field = Make("mail", mailAlert.alertGO, 320, 480);
		field.AddComponent<BoxCollider>().size = new Vector3(400, 60, 1);
		mailAlert.mailTextInput = field.AddComponent<tk2dUITextInput>();
		mailAlert.mailTextInput.emptyDisplayLabel = Text("mail placeholder", field, 320, 480, "e-mail address").gameObject;
		mailAlert.mailTextInput.inputLabel = Text("mail text", field, 320, 480, "").gameObject;
		mailAlert.serverMailController = mail;
		mail.alertMailController = mailAlert;
		var textAlert = Alert<AlertTextController>("text alert", "Newsletter", "Sign up for news of the game?", mailAlert);
		var imageAlert = Alert<AlertImageController>("image alert", "Our partner", "", mailAlert);
		imageAlert.alertImagePlane = Make("alert image", imageAlert.alertGO, 320, 500);
		imageAlert.alertImagePlane.AddComponent<Renderer>();
		// The activator shows the text alert. The "News" button at the bottom right is not stored
		// in any field; it only sends ShowAlertPressed to the activator.
		var activator = Make("AlertActivateController", null, 0, 0).AddComponent<AlertActivateController>();
		activator.alertContainer = textAlert.gameObject;
		Button("newsletter", null, 560, 60, "News", activator.gameObject, "ShowAlertPressed");
	}

	// Pockets of the wheel, in their order around it.
	static readonly int[] wheelOrder = { 0, 32, 15, 19, 4, 21, 2, 25, 17, 34, 6, 27, 13, 36, 11, 30, 8, 23, 10, 5, 24, 16, 33, 1, 20, 14, 31, 9, 22, 18, 29, 7, 28, 12, 35, 3, 26 };
	/// <summary>
	/// Eighteen reds. Board names every other number from 1 to 36 "black", and the wheel's pockets
	/// take the same names.
	/// </summary>
	static readonly int[] redNumbers = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
	// SpinController's ball, caught by a pocket's outer collider, slows down along this much of a turn (radians)
	// to the inner ring's radius before it rests on the pocket's inner collider.
	const float ballRestTurn = 2.61f, innerRadius = 116.9f;

	static void Gameplay()
	{
		Camera();
		// The decorations keep their first places in Start, before GameplayController's Start moves them.
		var decorations = Make("HokerPositionRandController", null, 0, 0).AddComponent<HokerPositionRandController>();
		var gameplay = Make("GameplayController", null, 0, 0).AddComponent<GameplayController>();
		Make("ParticleEmiter", null, 320, 745).AddComponent<ParticleSystem>();
		gameplay.boardController = Make("BetBoardController", null, 0, 0).AddComponent<BetBoardController>();
		// The board must come before the wheel, because each pocket takes its name from the board
		// cell of its number. For example, k = 1 gives 32, which is red, so "32red".
		Dictionary<int, GameObject> numbers = Board();

		// The wheel, its pockets and the colliders the ball finds them by, and the ball.
		GameObject roulette = Make("RouletteSprite", null, 320, 745);
		var spin = Make("SpinController", null, 0, 0).AddComponent<SpinController>();
		// Each pocket sits at angle k·2π/37 around the wheel's centre (320, 745): the pocket
		// itself at radius 170, the outer collider at 210, and the inner collider at radius
		// innerRadius, ballRestTurn further round. For k = 0, pocket "0" is at (490, 745) and
		// "0_ro" at (530, 745).
		for (int k = 0; k < wheelOrder.Length; k++)
		{
			string name = numbers[wheelOrder[k]].name;
			double angle = k * 2 * Math.PI / wheelOrder.Length;
			spin.rouletteCellsArray.Add(Make(name, roulette, 320 + 170 * (float)Math.Cos(angle), 745 + 170 * (float)Math.Sin(angle)));
			// Z 1 puts the pocket colliders behind the board's cells, which sit at z 0 or −1.
			Box(Z(Make(name + "_ro", roulette, 320 + 210 * (float)Math.Cos(angle), 745 + 210 * (float)Math.Sin(angle)), 1), 24, 24, 1);
			angle += ballRestTurn;
			Box(Z(Make(name + "_ri", roulette, 320 + innerRadius * (float)Math.Cos(angle), 745 + innerRadius * (float)Math.Sin(angle)), 1), 14, 14, 1);
		}
		// At x 530 the ball starts on the outer ring (320 + 210) at angle 0, level with the outer
		// collider of "0".
		Make("RouletteBall", null, 530, 745);
		spin.spinningFactorMin = 2;
		spin.spinningFactorMax = 4;
		spin.timeFactorMin = 7;
		spin.timeFactorMax = 7;
		spin.winningProbability = 60;
		gameplay.spinController = spin;
		// Five decorations 72 degrees apart at radius 250, each with an "iq" object at 270. For
		// example, i = 5 gives angle 2π, so "5" is at (570, 745) and "5q" at (590, 745).
		for (int i = 1; i <= 5; i++)
		{
			double angle = i * 2 * Math.PI / 5;
			decorations.wheelHokersArray.Add(Make(i.ToString(), roulette, 320 + 250 * (float)Math.Cos(angle), 745 + 250 * (float)Math.Sin(angle)));
			Make(i + "q", roulette, 320 + 270 * (float)Math.Cos(angle), 745 + 270 * (float)Math.Sin(angle));
		}
		gameplay.hokerRandomizer = decorations;

		// Cash and time at the top, the last numbers under the wheel.
		GameObject score = Make("ScoreContainer", null, 200, 930);
		Make("ScoreLeft", score, 60, 930).AddComponent<tk2dSprite>();
		Make("ScoreRight", score, 160, 930).AddComponent<tk2dSprite>();
		var cash = Make("CashController", null, 0, 0).AddComponent<CashController>();
		cash.cashMesh = Text("cash", score, 160, 930, "");
		cash.timeMesh = Text("time", score, 320, 930, "");
		// The player starts with 1000 in cash.
		cash.playerCurrentCashAmount = 1000;
		gameplay.cashController = cash;
		GameObject lastNumbers = Make("LastNumbers", null, 320, 515);
		// Both boxes are disabled, so a raycast from a tap passes through them, but their sizes
		// stay set on the colliders.
		Box(Make("NumbersArea", lastNumbers, 320, 515), 560, 40, 1).enabled = false;
		Box(Make("NumberSize", null, -200, -200), 40, 40, 1).enabled = false;
		// Three coloured containers, each with an empty text named "number", all at (−200, −200):
		// off the screen, so Show leaves them out.
		foreach (string colour in new[] { "LastRed", "LastBlack", "LastGreen" })
		{
			Text("number", Make(colour, null, -200, -200), -200, -200, "");
		}
		gameplay.lastNumbersController = Make("LastNumbersController", null, 0, 0).AddComponent<LastNumbersController>();
		Make("BetBoardVisionBorder", null, 320, 35);

		// The tray of chips and its slots, the board's chip counter.
		var chips = Make("ChipsController", null, 0, 0).AddComponent<ChipsController>();
		GameObject tray = Make("Chips", null, 0, 0);
		string[] slots = { "1st", "2nd", "3rd", "4th", "5th" };
		// Six chip values but only five slots. Chip x is 80 + 120·min(i, 4), giving 80, 200, 320,
		// 440 and 560, so the 1000 chip shares the fifth slot with the 100 chip.
		int[] values = { 1, 5, 10, 25, 100, 1000 };
		var chip = new GameObject[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			if (i < slots.Length)
			{
				// The slots and chips stand at z −5, in front of the board's cells.
				Z(Make(slots[i], null, 80 + 120 * i, 36), -5);
			}
			chip[i] = Z(Make("Chip" + values[i], tray, 80 + 120 * Math.Min(i, 4), 36), -5);
			Box(chip[i], 56, 56, 1);
			chip[i].AddComponent<tk2dSprite>();
			// Each chip shows its value as a text, for example "$25", and carries the same amount
			// in DraggableChip.
			chip[i].AddComponent<tk2dTextMesh>().text = "$" + values[i];
			chip[i].AddComponent<DraggableChip>().cashAmount = values[i];
		}
		chips.chip1 = chip[0];
		chips.chip5 = chip[1];
		chips.chip10 = chip[2];
		chips.chip25 = chip[3];
		chips.chip100 = chip[4];
		chips.chip1000 = chip[5];
		gameplay.chipController = chips;
		// The coin counter and all its parts start at about (−300, −300), off the screen.
		var counter = Make("CoinCounter", null, -300, -300).AddComponent<ChipsCounter>();
		counter.pivotPoint = Make("pivot", counter.gameObject, -300, -300);
		counter.center = Make("center", counter.gameObject, -290, -300);
		counter.center.AddComponent<tk2dSprite>();
		counter.left = Make("left", counter.gameObject, -280, -300);
		counter.countText = Text("counter", counter.gameObject, -290, -300, "");
		gameplay.chipsCounterController = Make("ChipsCounterController", null, 0, 0).AddComponent<ChipsCounterController>();

		// Where the player swipes to spin and double taps to bet again.
		Box(Z(Make("SwipeArea", null, 320, 700), -6), 560, 400, 1);
		gameplay.swipeController = Make("SwipeDetectionController", null, 0, 0).AddComponent<SwipeDetectionController>();
		var doubleTap = Make("DoubleTapController", null, 0, 0).AddComponent<DoubleTapController>();
		// The double-tap area lies at the same place, size and z as SwipeArea. Its tk2dUIItem
		// sends "tapped" to the DoubleTapController on click.
		GameObject doubleTapArea = Z(Make("DoubleTapArea", null, 320, 700), -6);
		Box(doubleTapArea, 560, 400, 1);
		doubleTap.uiItem = doubleTapArea.AddComponent<tk2dUIItem>();
		doubleTap.uiItem.sendMessageTarget = doubleTap.gameObject;
		doubleTap.uiItem.SendMessageOnClickMethodName = "tapped";
		doubleTap.gameController = gameplay;
		gameplay.doubleTapController = doubleTap;

		gameplay.resultController = Make("ResultController", null, 0, 0).AddComponent<ResultController>();
		gameplay.resultController.chipController = chips;
		var results = Make("ResultsTextController", null, 0, 0).AddComponent<ResultsTextController>();
		results.container = Make("ResultsText", null, 320, 745);
		results.front = Text("result", results.container, 320, 745, "").gameObject;
		results.back = Text("result shadow", results.container, 320, 745, "").gameObject;
		// The result texts start hidden under an inactive container.
		results.container.SetActive(false);
		results.gameController = gameplay;
		gameplay.textResultsController = results;
		var rebet = Make("RebetController", null, 0, 0).AddComponent<RebetController>();
		rebet.lastBetModel = Make("LastBet", null, 0, 0).AddComponent<LastBet>();
		gameplay.rebetController = rebet;
		var message = Make("TextMessagesController", null, 0, 0).AddComponent<TextMessagesController>();
		message.textMesh = Text("message", null, 320, 600, "").gameObject;

		// Hints: a hand swiping over the wheel, the rebet text, a chip going from the tray onto the board.
		var hints = Make("HintsController", null, 0, 0).AddComponent<HintsController>();
		// Each hint's text is a child of the hint object and stands at the hint's position.
		var spinHint = Make("SpinHint", null, 320, 800).AddComponent<SpinHint>();
		spinHint.hintHand = Text("spin hint", spinHint.gameObject, 320, 800, "Swipe down to spin").gameObject;
		var rebetHint = Make("ReBetHint", null, 320, 700).AddComponent<RebetHint>();
		rebetHint.rebetText = Text("rebet hint", rebetHint.gameObject, 320, 700, "Double tap to bet again").gameObject;
		var chipsHint = Make("ChipsHint", null, 200, 60).AddComponent<ChipsHint>();
		chipsHint.hintChip = Text("chip hint", chipsHint.gameObject, 200, 60, "Drag a chip onto the board").gameObject;
		gameplay.hintsController = hints;

		var sounds = Make("SoundsController", null, 0, 0).AddComponent<SoundsController>();
		// A silent clip of 4410 samples, one channel, at 44100 Hz, so 0.1 seconds long. It fills
		// every sound field so that none is empty.
		AudioClip blank = AudioClip.Create("blank", 4410, 1, 44100, false, false);
		sounds.winCrowdSound = sounds.winAplausseSound = sounds.loseSound = sounds.chipFewSound = sounds.chipManySound = new[] { blank };
		sounds.rouletteBallBounce = sounds.achievementUnlocked = new[] { blank };
		sounds.chipParticleSound = sounds.rouletteSpinWheel = sounds.rouletteSpinBall = sounds.kcnockSound = sounds.swipeSound = blank;
		gameplay.soundController = sounds;
		Make("MusicController", null, 0, 0).AddComponent<MusicController>().music = blank;

		gameplay.achievementsController = Achievements();
		Make("ServerWinningModeController", null, 0, 0).AddComponent<ServerWinningModeController>();
		var register = Make("ServerRegisterUserController", null, 0, 0).AddComponent<ServerRegisterUserController>();
		register.pushManager = Make("ECPNManager", null, 0, 0).AddComponent<ECPNManager>();
		// Must come after achievementsController, hintsController, soundController and
		// cashController are set on gameplay, since Pause reads all four.
		Pause(gameplay, register);
	}

	// The bet board: the numbers and, in front of them, the bets that cover several.
	static Dictionary<int, GameObject> Board()
	{
		GameObject board = Make("BetBoardSprite", null, 320, 290);
		var numbers = new Dictionary<int, GameObject>();
		// Number n sits in column (n−1)%3 and row (n−1)/3. For n = 5 that is column 1, row 1, at
		// (320, 410); n = 36 gives (410, 110). Each cell is 88 by 28 on a grid of 90 by 30.
		GameObject straight = Make("StraightUp", board, 320, 290);
		for (int n = 1; n <= 36; n++)
		{
			string colour = Array.IndexOf(redNumbers, n) >= 0 ? "red" : "black";
			numbers[n] = Cell<BetCell>(n + colour, straight, 230 + 90 * ((n - 1) % 3), 440 - 30 * ((n - 1) / 3), 88, 28, BetType.straightUp, 36, 0).gameObject;
		}
		GameObject zeroBets = Make("ZeroBets", board, 320, 476);
		// Zero's cell is 270 wide at x 320, so it spans from x 185 to 455, over all three columns.
		numbers[0] = Cell<BetCell>("0", zeroBets, 320, 476, 270, 32, BetType.zeroBet, 36, 0).gameObject;
		for (int n = 1; n <= 3; n++)
		{
			// Bets "0-1" to "0-3" cover 0 and one number in the first row, at that number's x and
			// at y 460, between zero and the row.
			Covering("0-" + n, zeroBets, 230 + 90 * (n - 1), 460, 16, 12, BetType.zeroBet, 18, numbers, 0, n);
		}
		GameObject exterior = Make("ExteriorBets", board, 100, 290);
		// Dozens stand at y 395, 275 and 155, each covering 12 numbers in a row, for example 13–24
		// for dozen 1.
		for (int dozen = 0; dozen < 3; dozen++)
		{
			Covering((dozen * 12 + 1) + "-" + (dozen * 12 + 12), exterior, 60, 395 - 120 * dozen, 72, 118, BetType.exteriorBet, 3, numbers, Range(dozen * 12 + 1, 12, 1));
		}
		string[] evenChances = { "1-18", "even", "red", "black", "odd", "19-36" };
		for (int i = 0; i < evenChances.Length; i++)
		{
			var covered = new List<int>();
			for (int n = 1; n <= 36; n++)
			{
				bool red = Array.IndexOf(redNumbers, n) >= 0;
				// The order of this array matches evenChances, so covers[i] is the test for the
				// i-th name. For example, i = 2, "red", takes the numbers in redNumbers.
				bool[] covers = { n <= 18, n % 2 == 0, red, !red, n % 2 == 1, n > 18 };
				if (covers[i])
				{
					covered.Add(n);
				}
			}
			// The six even chances stand 60 apart, from y 425 down to 125.
			Covering(evenChances[i], exterior, 140, 425 - 60 * i, 72, 58, BetType.exteriorBet, 2, numbers, covered.ToArray());
		}
		GameObject columns = Make("ColumnBets", board, 320, 78);
		for (int column = 1; column <= 3; column++)
		{
			// Column c covers c, c+3, … up to c+33, and stands under that column at x 140 + 90c,
			// which is 230 for c = 1, matching number 1.
			Covering("column " + column, columns, 140 + 90 * column, 78, 88, 20, BetType.columnBet, 3, numbers, Range(column, 12, 3));
		}
		for (int row = 0; row < 12; row++)
		{
			// Street r covers 3r+1 to 3r+3, at x 480 to the right of that row and at the row's y.
			Covering("street " + (row * 3 + 1), columns, 480, 440 - 30 * row, 40, 28, BetType.columnBet, 12, numbers, Range(row * 3 + 1, 3, 1));
		}
		GameObject splits = Make("SplitBets", board, 275, 440);
		// One split, one corner and one six line are built, all around number 1. Their sizes of 16
		// put them at z −1, in front of the numbers.
		Covering("split 1-2", splits, 275, 440, 16, 16, BetType.splitBet, 18, numbers, 1, 2);
		Covering("split 1-4", splits, 230, 425, 16, 16, BetType.splitBet, 18, numbers, 1, 4);
		Covering("corner 1-5", Make("CornerBets", board, 275, 425), 275, 425, 16, 16, BetType.cornerBet, 9, numbers, 1, 2, 4, 5);
		// For every covering bet here, payout times the count of numbers covered is 36: 18×2, 9×4,
		// 6×6, 12×3, 3×12, 2×18.
		Covering("six line 1-6", Make("SixLineBets", board, 480, 425), 480, 425, 16, 16, BetType.sixLineBet, 6, numbers, Range(1, 6, 1));
		return numbers;
	}

	/// <summary>
	/// Returns count numbers from first in steps of step. For example, Range(1, 12, 3) gives 1, 4,
	/// … 34, and a count of 0 gives an empty array.
	/// </summary>
	static int[] Range(int first, int count, int step)
	{
		var range = new int[count];
		for (int i = 0; i < count; i++)
		{
			range[i] = first + i * step;
		}
		return range;
	}

	/// <summary>
	/// Makes a cell at depth z with a box collider of the given size, a sprite and a BetCell of
	/// type T, with its bet type and payout set.
	/// </summary>
	static T Cell<T>(string name, GameObject container, float x, float y, float width, float height, BetType type, int payout, float z) where T : BetCell
	{
		GameObject go = Z(Make(name, container, x, y), z);
		Box(go, width, height, 1);
		go.AddComponent<tk2dSprite>();
		var cell = go.AddComponent<T>();
		cell.cellBetType = type;
		cell.winMultiplayer = payout;
		return cell;
	}

	static void Covering(string name, GameObject container, float x, float y, float width, float height, BetType type, int payout, Dictionary<int, GameObject> numbers, params int[] covered)
	{
		// Cells narrower than 20 go to z −1, nearer the camera than the numbers at z 0, so a
		// raycast at a split or corner hits it before the numbers under it.
		var cell = Cell<ExteriorBetCell>(name, container, x, y, width, height, type, payout, width < 20 ? -1 : 0);
		foreach (int n in covered)
		{
			// A number outside 0–36 is not in the dictionary, and the indexer throws
			// KeyNotFoundException.
			cell.bettedCells.Add(numbers[n]);
		}
	}

	// The achievements' controllers, the text that tells an unlock, and the view the pause menu opens.
	static AchievementsController Achievements()
	{
		var text = Make("AchievmentsTextController", null, 0, 0).AddComponent<AchievmentsTextController>();
		text.textContainer = Make("achievement text", null, 320, 640);
		text.unlockedTextMesh = Text("unlocked", text.textContainer, 320, 660, "Achievement unlocked!").gameObject;
		// At x −400 the achievement text starts off the screen, so Show leaves it out.
		text.achievementTextMesh = Text("achievement", text.textContainer, -400, 620, "").gameObject;
		var view = Make("AchievementsViewController", null, 0, 0).AddComponent<AchievementsViewController>();
		// At z −30 the view stands in front of the pause menu at −20.
		view.achievementsContainer = Z(Make("achievements view", null, 320, 480), -30);
		view.view = view.achievementsContainer.AddComponent<AchievementsView>();
		view.view.upperBorderFirstObject = Make("upper border", view.achievementsContainer, 320, 900);
		view.view.upperBorderSecondObject = Make("lower border", view.achievementsContainer, 320, 820);
		view.view.achievementsLogo = Make("achievements logo", view.achievementsContainer, 320, 880);
		view.view.achievementsText = Text("achievements title", view.achievementsContainer, 320, 840, "Achievements").gameObject;
		foreach (GameObject part in new[] { view.view.upperBorderFirstObject, view.view.upperBorderSecondObject, view.view.achievementsLogo })
		{
			part.AddComponent<Renderer>();
		}
		view.achievementsTextContainer = Make("achievements texts", view.achievementsContainer, 320, 480);
		view.achievementsTickContainer = Make("achievements ticks", view.achievementsContainer, 320, 480);
		// Names and texts pair by index. Each name is used for two objects: the title under the
		// texts container and the tick under the ticks container.
		string[] names = { "Straight", "Split", "Street", "ZeroToHero", "Mimic", "Win2000", "Win10000", "Win100000", "Win5Times", "Win10Times" };
		string[] texts = { "Win betting straight", "Win betting split", "Win betting street", "From zero to hero", "Mimic", "Win 2000 $", "Win 10000 $", "Win 100000 $", "Win five times in a row", "Win ten times in a row" };
		for (int i = 0; i < names.Length; i++)
		{
			// With alpha 0.4, Show marks these texts "(faded)", since it flags any alpha below
			// 0.99.
			Text(names[i], view.achievementsTextContainer, 240, 760 - 50 * i, texts[i]).color = new Color(1, 1, 1, 0.4f);
			// Every tick starts inactive, so Show lists none of them.
			Text(names[i], view.achievementsTickContainer, 520, 760 - 50 * i, "unlocked").gameObject.SetActive(false);
		}
		Button("close", view.achievementsContainer, 320, 200, "Close", view.gameObject, "hideAchievements");
		// The view starts hidden, together with everything inside it, including the close button.
		view.achievementsContainer.SetActive(false);
		var achievements = Make("AchievementsController", null, 0, 0).AddComponent<AchievementsController>();
		achievements.textController = text;
		achievements.viewController = view;
		return achievements;
	}

	// The pause button and menu, the timer and the time-out screen with the nick field and the score's sending.
	static void Pause(GameplayController gameplay, ServerRegisterUserController register)
	{
		var pause = Make("PauseController", null, 0, 0).AddComponent<PauseController>();
		// Top right, labelled "II". It sends "show" to the PauseController.
		pause.pauseButton = Button("pause", null, 590, 930, "II", pause.gameObject, "show");
		pause.dimmer = Make("dimmer", null, 320, 480);
		pause.dimmer.AddComponent<tk2dSprite>();
		pause.dimmer.SetActive(false);
		// The pause menu sits at z −20, in front of the game, and starts inactive. The dimmer
		// behind it is inactive too.
		pause.pauseContainer = Z(Make("pause menu", null, 320, 480), -20);
		Button("resume", pause.pauseContainer, 320, 640, "Resume", pause.gameObject, "resume");
		// The labels of the hints and music buttons start empty. The pause controller gets their
		// meshes through Label, so its script sets their texts.
		pause.hintsMesh = Label(Button("hints", pause.pauseContainer, 320, 540, "", pause.gameObject, "hintsToggle"));
		pause.musicMesh = Label(Button("music", pause.pauseContainer, 320, 440, "", pause.gameObject, "musicToggle"));
		// This button's click goes to the achievements view controller, not to the pause
		// controller.
		Button("achievements", pause.pauseContainer, 320, 340, "Achievements", gameplay.achievementsController.viewController.gameObject, "showAchievements");
		Button("menu", pause.pauseContainer, 320, 240, "Menu", pause.gameObject, "menu");
		pause.pauseContainer.SetActive(false);
		pause.gameplayController = gameplay;
		pause.hintsController = gameplay.hintsController;
		pause.soundsController = gameplay.soundController;

		var timer = Make("TimerController", null, 0, 0).AddComponent<TimerController>();
		timer.gameTime = 180;
		// The timer writes into the same mesh that CashController holds as its timeMesh.
		timer.timeMesh = gameplay.cashController.timeMesh;
		timer.gameplayController = gameplay;
		pause.timerController = timer;

		var timeout = Make("TimeoutController", null, 0, 0).AddComponent<TimeoutController>();
		// The time-out screen, at z −20 like the pause menu, holds a title, score and info texts,
		// a nick field 400 by 60 and two buttons, and starts inactive.
		timeout.timeoutContainer = Z(Make("time out", null, 320, 480), -20);
		timeout.titleMesh = Text("title", timeout.timeoutContainer, 320, 700, "");
		timeout.scoreMesh = Text("score", timeout.timeoutContainer, 320, 620, "");
		timeout.infoMesh = Text("info", timeout.timeoutContainer, 320, 560, "");
		GameObject nick = Make("nick", timeout.timeoutContainer, 320, 460);
		Box(nick, 400, 60, 1);
		timeout.nickTextField = nick.AddComponent<tk2dUITextInput>();
		timeout.nickTextField.emptyDisplayLabel = Text("nick placeholder", nick, 320, 460, "").gameObject;
		timeout.nickTextField.inputLabel = Text("nick text", nick, 320, 460, "").gameObject;
		Button("restart", timeout.timeoutContainer, 220, 340, "Restart", timeout.gameObject, "restart");
		// Both the pause menu and the time-out screen have a button named "menu". Only one can be
		// found by name while the other's container is inactive.
		Button("menu", timeout.timeoutContainer, 420, 340, "Menu", timeout.gameObject, "menu");
		timeout.timeoutContainer.SetActive(false);
		timeout.pauseController = pause;
		timeout.serverRegisterUserController = register;
		timeout.serverSendScoreController = Make("ServerSendScoreController", null, 0, 0).AddComponent<ServerSendScoreController>();
		timer.timeoutController = timeout;
		gameplay.timeOutController = timeout;
	}

	/// <summary>
	/// Sets only the world z, keeping x and y. It returns the object so that calls can be nested.
	/// </summary>
	static GameObject Z(GameObject go, float z)
	{
		go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, z);
		return go;
	}

	/// <summary>
	/// Returns the collider so that a caller can disable it, as with NumbersArea.
	/// </summary>
	static BoxCollider Box(GameObject go, float width, float height, float depth)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, depth);
		return box;
	}

	static void ITweenTest()
	{
		Camera();
		Make("SampleInfo", null, 0, 0).AddComponent<SampleInfo>();
	}

	// A menu part: its controller and the title that moves out and in with its buttons.
	static T MenuPart<T>(string title, MenuNavigationController navigation, InAppController store) where T : MenuController
	{
		// The controller object is named after its type, for example "MenuMainController". Its
		// title is a separate root text named "title" at (320, 800), the same name and spot for
		// every part.
		var part = Make(typeof(T).Name, null, 0, 0).AddComponent<T>();
		part.menuNavigationController = navigation;
		part.inAppController = store;
		part.logoGameObject = Text("title", null, 320, 800, title).gameObject;
		return part;
	}

	// An alert in front of the menu: dimmer, title, message, OK and Cancel, hidden by its script at start.
	static T Alert<T>(string name, string title, string message, AlertMailController next) where T : AlertController
	{
		// The dimmer stays at z 0, and alertGO with everything made under it goes to −10, in front
		// of it.
		var alert = Make(typeof(T).Name, null, 320, 480).AddComponent<T>();
		alert.alertDimmer = Make("dimmer", alert.gameObject, 320, 480);
		alert.alertDimmer.AddComponent<tk2dSprite>();
		alert.alertGO = Z(Make(name, alert.gameObject, 320, 480), -10);
		alert.alertTitleGO = Text("alert title", alert.alertGO, 320, 640, title).gameObject;
		alert.alertMessageGO = Text("alert message", alert.alertGO, 320, 580, message).gameObject;
		alert.normalButtonTitleTextMesh = Label(Button("ok", alert.alertGO, 220, 360, "OK", alert.gameObject, "OkPressed"));
		// The normal and pressed title fields refer to the same OK label.
		alert.pressedButtonTitleTextMesh = alert.normalButtonTitleTextMesh;
		Button("cancel", alert.alertGO, 420, 360, "Cancel", alert.gameObject, "CancelPressed");
		alert.mailAlertController = next;
		return alert;
	}

	static void Camera()
	{
		// The camera stands at the screen's centre (320, 480), half of 640 by 960, at z −100. The
		// "MainCamera" tag makes it Camera.main, which Tap uses to cast its ray.
		GameObject camera = Z(Make("Main Camera", null, 320, 480), -100);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	static GameObject Make(string name, GameObject parent, float x, float y)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			// The position below is set after parenting and is a world position, so x and y are
			// screen pixels whatever the parent.
			go.transform.parent = parent.transform;
		}
		// A child takes its parent's z at the moment it is made. For example, under alertGO at
		// (320, 480, −10), Make(…, 220, 360) gives (220, 360, −10).
		go.transform.position = new Vector3(x, y, parent == null ? 0 : parent.transform.position.z);
		return go;
	}

	static tk2dTextMesh Text(string name, GameObject parent, float x, float y, string text)
	{
		var mesh = Make(name, parent, x, y).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		// White, with alpha 1, so a text is not reported as faded unless a script changes its
		// colour.
		mesh.color = Color.white;
		return mesh;
	}

	static tk2dTextMesh Label(GameObject button)
	{
		// Takes the first text mesh under the button's up state, which is the label Button made.
		// On an object with no tk2dUIUpDownButton this throws.
		return button.GetComponent<tk2dUIUpDownButton>().upStateGO.GetComponentsInChildren<tk2dTextMesh>()[0];
	}

	// A tk2d button: a box to tap, a click message to its target, an up state with a sprite and the label.
	static GameObject Button(string name, GameObject parent, float x, float y, string label, GameObject target, string message)
	{
		GameObject button = Make(name, parent, x, y);
		// Every button's tap box is 260 by 70, centred on the button.
		button.AddComponent<BoxCollider>().size = new Vector3(260, 70, 1);
		var item = button.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target;
		item.SendMessageOnClickMethodName = message;
		// The up state and its label sit at the button's own position, so a ray at the button's
		// centre meets its box.
		GameObject up = Make("up", button, x, y);
		up.AddComponent<tk2dSprite>().color = Color.white;
		button.AddComponent<tk2dUIUpDownButton>().upStateGO = up;
		Text(name, up, x, y, label);
		return button;
	}
}

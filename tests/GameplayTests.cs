// The gameplay scene through the player's commands: chips, spins and payouts, rebet, achievements, hints, pause,
// the timer, sounds, the wheel's decorations, the message, translation; then the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test gets a fresh host, a cleared store and the shared NO-mode server from GameTest's
/// constructor, and fails in Dispose if the host recorded any error; parallelization is off for the
/// assembly, so the static proxy, server and Random seed serve one test at a time.
/// </summary>
public class GameplayTests : GameTest
{
	// The scene's controller of that type, on its object of the same name.
	static T C<T>() where T : Component { return Find<T>(typeof(T).Name); }

	const string Spin = "swipe";

	static string Round(params string[] drags)
	{
		// For Round("Chip5 16red") the commands are "drag Chip5 16red", "wait 0.5", "swipe", "wait
		// 12", "show", and Play returns what that final show printed; the 12 s are the time this
		// class gives a round to spin, pay and reset before the board is read.
		return Play(drags.Select(cell => "drag " + cell).Concat(new[] { "wait 0.5", Spin, "wait 12", "show" }).ToArray());
	}

	// Rounds of one bet, the first by a drag and a swipe, the others by double taps: the pockets drawn.
	static List<string> Draws(string drag, int rounds)
	{
		var drawn = new List<string>();
		Round(drag);
		for (int i = 0; i < rounds; i++)
		{
			// Round already played the first round with a drag and a swipe, so only the later
			// rounds are replayed by double tapping: Draws("Chip5 0-1", 3) is one dragged round
			// and two rebet rounds.
			if (i > 0)
			{
				// Two taps on DoubleTapArea place the last bet again and spin, as
				// ADoubleTapBetsTheLastBetAgainAndSpins checks.
				Play("tap DoubleTapArea", "tap DoubleTapArea", "wait 12");
			}
			// The pocket is read after each round's wait, before the next round replaces it.
			drawn.Add(C<SpinController>().rouletteResult.name);
		}
		return drawn;
	}

	[Fact]
	public void ChipsPlaceBetsWithCountersAndHideWhenCashIsShort()
	{
		StartGame(3);
		// The starting $1000 less the $5 chip gives 995; the chip left on the cell is a clone of
		// Chip5.
		string shown = Play("drag Chip5 16red", "show");
		Assert.Contains("cash: 995", shown);
		Assert.Contains("Chip5(Clone): $5", shown);
		// One chip on a cell shows no counter; a second chip brings one with the cell's total.
		Assert.DoesNotContain("counter:", shown);
		Assert.Contains("counter: 10", Play("drag Chip5 16red", "show"));
		// 5 + 5 + 10 = 20 on 16red, and 1000 − 20 = 980 in cash.
		shown = Play("drag Chip10 16red", "show");
		Assert.Contains("counter: 20", shown);
		Assert.Contains("cash: 980", shown);
		// 980 − 973 leaves 7, and the $5 on column 2 leaves 2, which only Chip1 can pay for, so
		// Chip5 and Chip10 are hidden.
		C<CashController>().updatePlayerCash(-973);
		shown = Play("drag Chip5 column 2", "show");
		Assert.Contains("cash: 2", shown);
		Assert.Contains("Chip1: $1", shown);
		Assert.DoesNotContain("Chip5: $5", shown);
		Assert.DoesNotContain("Chip10: $10", shown);
	}

	[Fact]
	public void TheThousandChipTakesTheFifthSlotAboveThousandAndOne()
	{
		StartGame(3);
		// At the starting 1000 the thousand chip is not offered.
		Assert.DoesNotContain("Chip1000", Play("show"));
		// 1000 + 1001 = 2001; the $1 bet then leaves 2000, at which Chip1000 takes the fifth slot
		// in Chip1's place.
		C<CashController>().updatePlayerCash(1001);
		string shown = Play("drag Chip1 red", "wait 0.5", "show");
		Assert.Contains("Chip1000: $1000", shown);
		Assert.DoesNotContain("Chip1: $1", shown);
		Assert.Equal(GameObject.Find("5th").transform.position, GameObject.Find("Chip1000").transform.position);
		// Betting the $1000 chip leaves 1000, and the tray goes back to Chip1 without Chip1000.
		shown = Play("drag Chip1000 black", "wait 0.5", "show");
		Assert.Contains("cash: 1000", shown);
		Assert.Contains("Chip1: $1", shown);
		Assert.DoesNotContain("Chip1000: $1000", shown);
	}

	[Fact]
	public void AChipDroppedOffTheBoardGoesBackAndBetsNothing()
	{
		StartGame(3);
		// Neither SwipeArea nor 16red_ro takes a bet, so cash stays 1000, no clone is left and
		// each chip is back on its slot (Chip5 on "2nd", Chip10 on "3rd").
		string shown = Play("drag Chip5 SwipeArea", "drag Chip10 16red_ro", "show");
		Assert.Contains("cash: 1000", shown);
		Assert.DoesNotContain("(Clone)", shown);
		Assert.Equal(GameObject.Find("2nd").transform.position, GameObject.Find("Chip5").transform.position);
		Assert.Equal(GameObject.Find("3rd").transform.position, GameObject.Find("Chip10").transform.position);
	}

	[Fact]
	public void ASwipeSpinsPaysAndResetsTheBoard()
	{
		UnityEngine.Random.seed = 1; // the wheel draws 6black
		StartGame(3);
		// A swipe with nothing bet starts no spin: a second later the game is still betting.
		Play(Spin, "wait 1");
		Assert.Equal(GameState.gameBettingState, C<GameplayController>().gameState);
		// Chip1 is dragged one second into the spin and costs nothing: the $10 on black pays 10 ×
		// 2 = 20, the $5 on 16red loses, and 1000 − 15 + 20 = 1005 shows after 4 s more.
		string shown = Play("drag Chip5 16red", "drag Chip10 black", "wait 0.5", Spin, "wait 1", "drag Chip1 6black", "wait 8", "show");
		Assert.Equal("6black", C<SpinController>().rouletteResult.name);
		Assert.Contains("result: You win! 20$", shown);
		shown = Play("wait 4", "show");
		Assert.Contains("cash: 1005", shown);
		Assert.Contains("number: 6", shown);
		Assert.DoesNotContain("(Clone)", shown);
		Assert.DoesNotContain("counter:", shown);
		// After the reset every bet cell is unbet and its sprite scaled to zero.
		Assert.All(C<BetBoardController>().betCellsArray, cell =>
		{
			Assert.False(cell.GetComponent<BetCell>().isBetted);
			Assert.Equal(Vector3.zero, cell.GetComponent<tk2dSprite>().scale);
		});
	}

	[Fact]
	public void WinningModeDrawsABetNumberOnlyWhenTheServerSaysYes()
	{
		UnityEngine.Random.seed = 2;
		// The proxy now sends the game to a second server answering YES, and the probability is
		// set to 100 on this scene's controller.
		UseServer(StartServer("YES"));
		StartGame(3);
		C<SpinController>().winningProbability = 100;
		// Each of the three draws lands on 0 or 1red, the pockets of the 0-1 bet, each paying 18 ×
		// 5 = 90 on a $5 stake: 1000 + 3 × (90 − 5) = 1255.
		Assert.All(Draws("Chip5 0-1", 3), name => Assert.Contains(name, new[] { "0", "1red" }));
		Assert.Contains("cash: 1255", Play("show"));
		// Back on the shared NO server the scene is loaded again and the probability set again on
		// its new controller; even at 100, at least one of three draws misses 0 and 1red.
		UseServer(Server);
		Play("load GameplayScene", "wait 1");
		C<SpinController>().winningProbability = 100;
		Assert.Contains(Draws("Chip5 0-1", 3), name => name != "0" && name != "1red");
	}

	[Fact]
	public void TheLastNumbersKeepTheNineNewestNewestFirst()
	{
		StartGame(3);
		// Of the ten pockets drawn the oldest is dropped and the nine newest put newest first,
		// each as its leading digits: "16red" gives "number: 16", "0" gives "number: 0".
		IEnumerable<string> newest = Draws("Chip1 red", 10).Skip(1).Reverse().Select(name => "number: " + new string(name.TakeWhile(char.IsDigit).ToArray()));
		Assert.Equal(newest, Play("show").Split('\n').Where(line => line.StartsWith("number:")));
	}

	[Fact]
	public void PayoutsCountTheStakeTimesTheCell()
	{
		StartGame(3);
		// Stakes: $5 on 16red, $10 on red, $25 on 1-12 and $1 on 0-1; checkIfPlayerWon is called
		// directly, with no spin.
		Play("drag Chip5 16red", "drag Chip10 red", "drag Chip25 1-12", "drag Chip1 0-1");
		ResultController result = C<ResultController>();
		result.checkIfPlayerWon("16red");
		// 16red pays the straight 5 × 36 and red 10 × 2, 200 in all; 1-12 and 0-1 miss.
		Assert.Equal(5 * 36 + 10 * 2, result.deltaCashWon);
		Assert.Equal(new[] { BetType.straightUp, BetType.exteriorBet }, result.winningCellsTypeArray);
		result.checkIfPlayerWon("1red");
		// 1red is red, in 1-12 and in 0-1: 20 + 75 + 18 = 113, with the 0-1 cell's type last.
		Assert.Equal(10 * 2 + 25 * 3 + 1 * 18, result.deltaCashWon);
		Assert.Equal(BetType.zeroBet, result.winningCellsTypeArray.Last());
		result.checkIfPlayerWon("0");
		// 0 pays only the 0-1 bet; red does not cover zero.
		Assert.Equal(18, result.deltaCashWon);
		result.checkIfPlayerWon("35black");
		// No bet covers 35black, so nothing is won.
		Assert.Equal(0, result.deltaCashWon);
		Assert.False(result.playerHasWon);
	}

	[Fact]
	public void ADoubleTapBetsTheLastBetAgainAndSpins()
	{
		StartGame(3);
		// Two $5 chips on 16red and $10 on 0, a $20 bet, recorded in the order placed.
		Round("Chip5 16red", "Chip5 16red", "Chip10 0");
		LastBet last = C<LastBet>();
		Assert.Equal(new[] { "Chip5", "Chip5", "Chip10" }, last.lastBettedChips);
		Assert.Equal(new[] { "16red", "16red", "0" }, last.lastBettedCells);
		Assert.Equal(20, last.lastBetTotalCashAmount);
		int cash = C<CashController>().playerCurrentCashAmount;
		// The rebet takes the $20 again, puts both Chip5 back on 16red (its counter 10) and the
		// Chip10 on 0, and the wheel starts at once.
		string shown = Play("tap DoubleTapArea", "tap DoubleTapArea", "show");
		Assert.Contains("cash: " + (cash - 20), shown);
		Assert.Contains("counter: 10", shown);
		Assert.Equal(new[] { "16red", "16red", "0" }, C<ChipsController>().bettedChipsArray.Select(chip => chip.GetComponent<DraggableChip>().bettedCell.name));
		Assert.Equal(GameState.gameSpinningState, C<GameplayController>().gameState);
	}

	[Fact]
	public void ARebetTheCashCannotPayIsRefused()
	{
		UnityEngine.Random.seed = 1;
		StartGame(3);
		// 1000 − 900 = 100, three $25 chips leave 25, and the seed makes 16red lose.
		C<CashController>().updatePlayerCash(-900);
		Assert.Contains("cash: 25", Round("Chip25 16red", "Chip25 16red", "Chip25 16red"));
		// Repeating the $75 bet with $25 in hand is refused: no chip is placed, cash stays 25 and
		// the game stays in betting with the chip hint.
		string shown = Play("tap DoubleTapArea", "tap DoubleTapArea", "show");
		Assert.Contains("cash: 25", shown);
		Assert.DoesNotContain("(Clone)", shown);
		Assert.Contains("chip hint: Drag a chip onto the board", shown);
		Assert.Equal(GameState.gameBettingState, C<GameplayController>().gameState);
	}

	static bool Ticked(string name)
	{
		// A tick counts as shown when the child of that name under the tick container is active.
		return C<AchievementsViewController>().achievementsTickContainer.transform.FindChild(name).gameObject.activeSelf;
	}

	[Fact]
	public void AStraightWinUnlocksStraightAndKeepsIt()
	{
		UnityEngine.Random.seed = 8; // the wheel draws 16red
		StartGame(3);
		// the unlock's text crosses the screen ~0.5 s after the board is back
		string shown = Play("drag Chip5 16red", "wait 0.5", Spin, "wait 10.7", "show");
		Assert.Equal("16red", C<SpinController>().rouletteResult.name);
		Assert.Contains("achievement: Win betting  Straight", shown);
		Assert.True(Ticked("Straight"));
		Assert.Equal(1, PlayerPrefs.GetInt("straightUpUnlocked"));
		// The unlock is saved in PlayerPrefs, and the reloaded scene's view still shows Straight
		// unlocked while Split, never won, stays faded.
		shown = Play("load GameplayScene", "wait 0.5", "tap pause", "tap achievements", "show");
		Assert.Contains("Straight: Win betting straight\n", shown);
		Assert.Contains("Straight: unlocked", shown);
		Assert.Contains("Split: Win betting split (faded)", shown);
	}

	[Fact]
	public void AmountStreakAndRebetAchievementsKeepTheirRules()
	{
		StartGame(3);
		List<Achievement> all = C<AchievementsController>().achievementsArray;
		var none = new List<BetType>();
		Achievement amount = all.OfType<WinningAmountAchievement>().Single();
		// The amount achievement needs a win of 2000: 1999 leaves it locked.
		amount.checkAchievement(true, none, 1999);
		Assert.False(Ticked("Win2000"));
		amount.checkAchievement(true, none, 2000);
		Assert.True(Ticked("Win2000"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlocked2000"));
		Achievement streak = all.OfType<WinningStreakAchievement>().Single();
		// Four wins, a loss, four wins: the loss restarts the count, so these nine calls leave
		// Win5Times unticked and the fifth win in a row ticks it.
		foreach (bool won in new[] { true, true, true, true, false, true, true, true, true })
		{
			streak.checkAchievement(won, none, 0);
		}
		Assert.False(Ticked("Win5Times"));
		streak.checkAchievement(true, none, 0);
		Assert.True(Ticked("Win5Times"));
		// One winning round with three bet types ticks the three matching achievements at once.
		all.OfType<BettingTypeAchievement>().Single().checkAchievement(true, new List<BetType> { BetType.splitBet, BetType.columnBet, BetType.zeroBet }, 0);
		Assert.True(Ticked("Split") && Ticked("Street") && Ticked("ZeroToHero"));
		Achievement rebet = all.OfType<RebetAchievement>().Single();
		// A win without rebet, then a rebet round that loses, leave Mimic locked; a win once
		// rebetUsed is set unlocks it.
		rebet.checkAchievement(true, none, 0);
		C<RebetController>().rebetUsed = true;
		rebet.checkAchievement(false, none, 0);
		Assert.False(Ticked("Mimic"));
		rebet.checkAchievement(true, none, 0);
		Assert.True(Ticked("Mimic"));
		Assert.Equal(1, PlayerPrefs.GetInt("rebetUnlocked"));
	}

	[Fact]
	public void HintsLeadFromChipToSpinAndTheToggleHidesThem()
	{
		StartGame(3);
		string shown = Play("show");
		// Before any bet only the chip hint shows; a chip on the board swaps it for the spin hint.
		Assert.Contains("chip hint: Drag a chip onto the board", shown);
		Assert.DoesNotContain("spin hint", shown);
		shown = Play("drag Chip5 16red", "show");
		Assert.Contains("spin hint: Swipe down to spin", shown);
		Assert.DoesNotContain("chip hint", shown);
		// The toggle's label turns to "hints off" and PlayerPrefs "hints" to 0; " hint:" matches
		// both the chip and the spin hint lines.
		Assert.Contains("hints: hints off", Play("tap pause", "tap hints", "show"));
		shown = Play("tap resume", "show");
		Assert.DoesNotContain(" hint:", shown);
		Assert.Equal(0, PlayerPrefs.GetInt("hints"));
	}

	[Fact]
	public void HintsOffStayOffThroughARoundAndBackOnShowTheOneThatFits()
	{
		StartGame(3);
		Play("tap pause", "tap hints", "tap resume");
		// Hints switched off stay off through a whole round and a new bet.
		Assert.DoesNotContain(" hint:", Round("Chip5 16red"));
		Assert.DoesNotContain(" hint:", Play("drag Chip5 16red", "show"));
		// Switched on again with a chip on the board, the spin hint shows, not the chip hint.
		string shown = Play("tap pause", "tap hints", "tap resume", "show");
		Assert.Contains("spin hint: Swipe down to spin", shown);
		Assert.DoesNotContain("chip hint", shown);
	}

	[Fact]
	public void PauseStopsTheGameAndItsMenuWorks()
	{
		StartGame(3);
		string shown = Play("tap pause", "show");
		foreach (string button in new[] { "resume: Resume", "hints: hints on", "music: music on", "achievements: Achievements", "menu: Menu" })
		{
			Assert.Contains(button, shown);
		}
		tk2dTextMesh time = C<CashController>().timeMesh;
		string paused = time.text;
		Vector3 hint = GameObject.Find("chip hint").transform.position;
		// Two seconds of pause change neither the timer text nor the chip hint's position; after
		// resume both change.
		Play("wait 2");
		Assert.Equal(paused, time.text);
		Assert.Equal(hint, GameObject.Find("chip hint").transform.position);
		// The achievements view opens from the pause menu with unwon entries faded, and close
		// hides it again.
		Assert.Contains("Straight: Win betting straight (faded)", Play("tap achievements", "show"));
		Assert.DoesNotContain("Straight:", Play("tap close", "show"));
		Play("tap resume", "wait 2");
		Assert.NotEqual(paused, time.text);
		Assert.NotEqual(hint, GameObject.Find("chip hint").transform.position);
		// Music off stops the AudioSource and saves music = 0; a reloaded scene starts with it
		// off, and switching it on plays it and saves 1.
		Assert.Contains("music: music off", Play("tap pause", "tap music", "show"));
		Assert.False(C<MusicController>().GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Contains("music: music off", Play("load GameplayScene", "wait 0.5", "tap pause", "show"));
		AudioSource music = C<MusicController>().GetComponent<AudioSource>();
		Assert.False(music.isPlaying);
		Play("tap music");
		Assert.True(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Contains("new game: New game", Play("tap menu", "wait 1", "show"));
	}

	[Fact]
	public void APauseDuringTheSpinHoldsTheRoundUntilResumed()
	{
		StartGame(3);
		// Paused 3 s into the spin, 10 s of pause bring neither number nor result; after resume
		// the round finishes within 12 s and betting starts again.
		string shown = Play("drag Chip5 16red", "wait 0.5", Spin, "wait 3", "tap pause", "wait 10", "show");
		Assert.DoesNotContain("number:", shown);
		Assert.DoesNotContain("result:", shown);
		shown = Play("tap resume", "wait 12", "show");
		Assert.Contains("number:", shown);
		Assert.Equal(GameState.gameBettingState, C<GameplayController>().gameState);
	}

	[Fact]
	public void TimeOutSendsTheScoreUnderTheNick()
	{
		StartGame(3);
		// StartGame already waited one second of the 3 minutes, so the clock reads 2:59, then 2:57
		// two seconds later.
		Assert.Contains("time: 2:59", Play("show"));
		Assert.Contains("time: 2:57", Play("wait 2", "show"));
		Play("drag Chip5 16red");
		C<TimerController>().gameTime = 5;
		// With gameTime set to 5, the next 2 s print "Time up" exactly once among the captured
		// console lines.
		Assert.Single(Printed("wait 2").Split('\n'), line => line == "Time up");
		string shown = Play("show");
		Assert.Contains("title: Time out!", shown);
		// The score is the cash left, 1000 − 5 = 995, and the nick field starts on anonymous.
		Assert.Contains("score: $995", shown);
		Assert.Contains("nick placeholder: anonymous", shown);
		Assert.Contains("new game: New game", Play("type nick Ala", "tap menu", "wait 1", "show"));
		// The typed nick is sent on leaving for the menu and ranked under game type "3", the
		// game's minutes.
		Ranked("3", "\"userName\":\"Ala\",\"score\":995");
	}

	// The server's ranking of that game type comes to hold the entry (the game's requests run on their own).
	static void Ranked(string gameType, string entry)
	{
		string scores = "";
		// Up to 50 tries 100 ms apart, the first at once, about 4.9 s in all for the game's
		// request to land; each try asks the shared server directly, past the proxy, for up to
		// 1000 positions of that game type.
		for (int i = 0; i < 50 && !scores.Contains(entry); i++)
		{
			Thread.Sleep(i == 0 ? 0 : 100);
			scores = Post("/index.php/ajax/Common/Score/getHighScores", "userId", "x", "gameType", gameType, "positions", "1000", "rank", "0", "app_id", "2");
		}
		Assert.Contains(entry, scores);
	}

	[Fact]
	public void RestartAfterTimeOutStartsAFreshGameAndRanksItsMinutes()
	{
		StartGame(5);
		Play("drag Chip5 16red");
		C<TimerController>().gameTime = 2;
		// The five-minute game times out at once; restart from the time-out screen gives back 1000
		// and a 4:59 clock with no end title.
		string shown = Play("wait 1", "show");
		Assert.Contains("info: 5 min game", shown);
		shown = Play("tap restart", "wait 1", "show");
		Assert.Contains("cash: 1000", shown);
		Assert.Contains("time: 4:59", shown);
		Assert.DoesNotContain("title:", shown);
		// The ended game still reached the server: game type "5", the player's saved userId, the
		// default nick anonymous and the 995 left after the $5 bet.
		Ranked("5", "\"userId\":\"" + PlayerPrefs.GetString("userId") + "\",\"userName\":\"anonymous\",\"score\":995");
	}

	[Fact]
	public void LosingTheLastCashEndsTheGame()
	{
		UnityEngine.Random.seed = 1;
		StartGame(3);
		// 1000 − 995 leaves 5; losing that $5 on 16red when the seed draws 6black ends the game at
		// $0.
		C<CashController>().updatePlayerCash(-995);
		string shown = Round("Chip5 16red");
		Assert.Contains("title: Game Over!", shown);
		Assert.Contains("score: $0", shown);
	}

	[Fact]
	public void ChipsSoundWhenPickedUpAndReleased()
	{
		StartGame(3);
		SoundsController sounds = C<SoundsController>();
		// A chip dropped off the board leaves one AudioSource under the sounds controller.
		Play("drag Chip5 SwipeArea");
		Assert.Single(sounds.GetComponentsInChildren<AudioSource>());
		// After 5.2 s that source is gone, and a chip dropped on a cell leaves two, playing
		// chipFewSound[0] then chipManySound[0].
		Play("wait 5.2", "drag Chip5 16red");
		AudioSource[] played = sounds.GetComponentsInChildren<AudioSource>();
		Assert.Equal(new[] { sounds.chipFewSound[0], sounds.chipManySound[0] }, played.Select(source => source.lastPlayed));
		// Those two sources still exist 4.8 s later and are gone by 5.4 s.
		Play("wait 4.8");
		Assert.Equal(2, sounds.GetComponentsInChildren<AudioSource>().Length);
		Play("wait 0.6");
		Assert.Empty(sounds.GetComponentsInChildren<AudioSource>());
	}

	[Fact]
	public void TheWheelDecorationsMoveNearTheirPlacesEachRound()
	{
		UnityEngine.Random.seed = 1;
		StartGame(3);
		HokerPositionRandController decorations = C<HokerPositionRandController>();
		List<GameObject> hokers = decorations.wheelHokersArray;
		Vector3[] before = hokers.Select(h => h.transform.position).ToArray();
		// Each decoration has a partner object named as it is with a trailing q.
		Vector3[] partners = hokers.Select(h => GameObject.Find(h.name + "q").transform.position).ToArray();
		Round("Chip5 16red");
		for (int i = 0; i < hokers.Count; i++)
		{
			Vector3 moved = hokers[i].transform.position - before[i];
			Assert.NotEqual(Vector3.zero, moved);
			// Each decoration moved, stays within 100 units of its hokersOrigin entry, and its
			// partner moved by the same vector.
			Assert.True(Vector3.Distance(hokers[i].transform.position, decorations.hokersOrigin[i]) < 100);
			Assert.Equal(moved, GameObject.Find(hokers[i].name + "q").transform.position - partners[i]);
		}
	}

	[Fact]
	public void TheMessageShowsAndHidesItself()
	{
		StartGame(3);
		TextMessagesController messages = C<TextMessagesController>();
		// Scale zero hides the message; startResultText shows it at scale one within 0.5 s, and
		// about 1.6 s after the start it is hidden again.
		Assert.Equal(Vector3.zero, messages.textMesh.transform.localScale);
		messages.setResultText("Bonus");
		messages.startResultText();
		Assert.Contains("message: Bonus", Play("wait 0.5", "show"));
		Assert.Equal(Vector3.one, messages.textMesh.transform.localScale);
		Assert.DoesNotContain("message:", Play("wait 1.1", "show"));
		Assert.Equal(Vector3.zero, messages.textMesh.transform.localScale);
	}

	[Fact]
	public void PolishPlayersSeePolishTexts()
	{
		// LANG is set after the constructor's en_US and before the game starts, and selects
		// Polish.
		Environment.SetEnvironmentVariable("LANG", "pl_PL.UTF-8");
		UnityEngine.Random.seed = 8;
		StartGame(3);
		// Seed 8 draws 16red, so the $5 straight pays 5 × 36 = 180.
		Assert.Contains("result: Wygrana! 180$", Play("drag Chip5 16red", "wait 0.5", Spin, "wait 9", "show"));
		C<TimerController>().gameTime = 1;
		string shown = Play("wait 0.1", "show");
		Assert.Contains("title: Koniec czasu!", shown);
		Assert.Contains("info: 3 min gry", shown);
		// "Bonus" comes back from TranslateString unchanged under Polish.
		Assert.Equal("Bonus", LanguageController.TranslateString("Bonus"));
		// With LANG back to en_US the English text is returned as it is; the next test's
		// constructor sets en_US again anyway.
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Assert.Equal("Time out!", LanguageController.TranslateString("Time out!"));
	}
}

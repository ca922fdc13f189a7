using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, launched and played as the start does.</summary>
public class JobTests
{
	[Fact]
	public void LaunchShowsTheMenuAndTheSignInQuestionFirstAndThePromoPanelAfter()
	{
		// A fresh random file name means there are no saved prefs, so this launch is a first open:
		// timesOpened is 1, the menu and sign-in question show, and the promo panel stays hidden.
		string file = Game.NewPrefsFile();
		Scene scene = Game.Launch(file);
		Assert.Equal(1, SaveManager.timesOpened);
		Assert.True(scene.gui.mainMenu.activeSelf);
		Assert.True(scene.gui.googlePlus.activeSelf);
		Assert.False(scene.gui.otherLORSADEX.activeSelf);
		Assert.Equal("Background", scene.city.renderer.sortingLayerName);
		string printed = Game.Printed();
		Assert.Contains("sound: menuMusic on musicPlayer", printed);
		Assert.Contains("AppturboUnlockTools.isAppturboUnlockable", printed);
		Assert.False(scene.thanks.activeSelf);
		Assert.Contains("ad: banner hidden at Bottom", printed);

		// Relaunching on the same file reads the saved open count back. On the second open the
		// promo panel replaces both the menu and the sign-in question.
		scene = Game.Launch(file);
		Assert.Equal(2, SaveManager.timesOpened);
		Assert.True(scene.gui.otherLORSADEX.activeSelf);
		Assert.False(scene.gui.mainMenu.activeSelf);
		Assert.False(scene.gui.googlePlus.activeSelf);
	}

	[Fact]
	public void ARoundSweepsTheMarkerDropsABlockAndScoresItAfterTheCountdown()
	{
		Scene scene = Game.Play(Game.NewPrefsFile());
		// The marker's x before holding. After 40 held frames it must have moved more than 0.7
		// units, which shows the sweep follows the held button.
		float start = scene.gameplay.placementArrow.transform.position.x;
		scene.Run("hold 40");
		Assert.True(scene.gameplay.placementArrow.transform.position.x > start + 0.7f);
		// The first release ends the sweep. A separate one-frame hold and release then drops the
		// block.
		scene.Run("release");
		scene.Run("hold 1");
		scene.Run("release");
		Assert.Equal(2, Game.Tagged("Dropped").Length);
		scene.Run("land");
		scene.Run("wait 80");
		Assert.Equal("1", scene.gameplay.playerScoreText.text);
		string printed = Game.Printed();
		// IndexOf gives -1 for a missing line, so the chain fails if any of the four sounds is
		// absent or out of order. For example, a missing bong2 makes bong3 < -1 false.
		int bong3 = printed.IndexOf("sound: bong3"), bong2 = printed.IndexOf("sound: bong2"), bong1 = printed.IndexOf("sound: bong1");
		Assert.True(0 < bong3 && bong3 < bong2 && bong2 < bong1 && bong1 < printed.IndexOf("sound: point on ScorePlayer"));
		Assert.Contains("play games: increment YOUR_ACHIEVEMENT_ID_BLOCK_LOOKS_GOOD_FROM_FAR_AWAY by 1", printed);
	}

	[Fact]
	public void TheTowerFallsTheCityBurnsAndTheBestScoreIsSaved()
	{
		string file = Game.NewPrefsFile();
		Scene scene = Game.Play(file);
		Game.Point(scene);
		// Twenty extra copies of the first Fire-tagged object exist before the topple. The later
		// waits expect Fire objects still present 50 frames on and none after 500 more.
		for (int i = 0; i < 20; i++) Object.Instantiate(Game.Tagged("Fire")[0], new Vector3(0, 0, 0), Quaternion.identity);
		scene.Run("topple");
		// The replay button is still hidden 50 frames after the topple but shows by 70, so the end
		// screen appears in between.
		scene.Run("wait 50");
		Assert.False(scene.gameplay.replayButton.activeSelf);
		scene.Run("wait 20");
		Assert.True(scene.gameplay.replayButton.activeSelf && scene.gameplay.backButton.activeSelf);
		Assert.Equal("1", scene.gameplay.playerHighScoreText.text);
		Assert.Contains("Best Score=1", File.ReadAllLines(file));
		Assert.Equal(1, SaveManager.gamesPlayed);
		Assert.True(scene.gameplay.smoke.activeSelf);
		Assert.All(Game.Tagged("Car"), car => Assert.True(car.GetComponent<CarDriveThenDestroy>().fire.activeSelf));
		// People whose component is already destroyed convert to false and are skipped. Each
		// remaining one must show a sprite whose name ends in Scared.
		Assert.All(Game.Tagged("Person").Select(p => p.GetComponent<PersonWalkThenDestroy>()).Where(p => p), p => Assert.EndsWith("Scared", p.currentPerson.sprite.name));
		Assert.Equal("baseBurnt", Game.Tagged("Dropped")[0].GetComponent<SpriteRenderer>().sprite.name);
		string printed = Game.Printed();
		Assert.Contains("sound: siren on SirenPlayer", printed);
		Assert.Contains("sound: fireLoop on FirePlayer", printed);
		Assert.Contains("play games: increment YOUR_ACHIEVEMENT_ID_WHERE_S_THE_FIRE by 1", printed);
		scene.Run("wait 50");
		Assert.NotEmpty(Game.Tagged("Fire"));
		scene.Run("wait 500");
		Assert.Empty(Game.Tagged("Fire"));

		// GoButton starts a new round: the score reads 0 again, the smoke is off and no FireActive
		// object is left.
		scene.Run("tap GoButton");
		scene.Run("wait 1");
		Assert.Equal("0", scene.gameplay.playerScoreText.text);
		Assert.False(scene.gameplay.smoke.activeSelf);
		Assert.Empty(Game.Tagged("FireActive"));
	}

	[Fact]
	public void EscapeEndsTheRoundAndClosesOptionsBackFromGameLeavesAndEscapeQuitsFromTheMenu()
	{
		Scene scene = Game.Play(Game.NewPrefsFile());
		// Escape during a round counts as a played game, returns to the menu and clears every
		// Dropped object.
		scene.Run("escape");
		scene.Run("wait 1");
		Assert.Equal(1, SaveManager.gamesPlayed);
		Assert.True(scene.gui.mainMenu.activeSelf);
		Assert.False(scene.gui.gameGUI.activeSelf);
		Assert.Empty(Game.Tagged("Dropped"));

		scene.Run("tap Options");
		// Escape inside Options is checked with no wait after it; it must return to the menu and
		// close Options.
		scene.Run("escape");
		Assert.True(scene.gui.mainMenu.activeSelf);
		Assert.False(scene.gui.optionsMenu.activeSelf);

		scene.Run("tap PlayNow");
		scene.Run("wait 1");
		Game.Fall(scene);
		scene.Run("tap BackFromGame");
		scene.Run("wait 2");
		Assert.True(scene.gui.mainMenu.activeSelf);
		Assert.False(scene.gui.gameGUI.activeSelf);
		Assert.Empty(Game.Tagged("Dropped"));
		Assert.False(Host.quit);
		string printed = Game.Printed();
		// The latest hide line must come after the latest show line, so the banner ends hidden
		// back at the menu. A hide line that never printed gives -1 and fails.
		Assert.True(printed.LastIndexOf("ad: banner hidden at Bottom") > printed.LastIndexOf("ad: banner shown at Bottom"));
		scene.Run("escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void OptionsAreSavedShownByTheirTogglesAndInForceOnTheNextLaunch()
	{
		string file = Game.NewPrefsFile();
		Scene scene = Game.Launch(file);
		scene.Run("tap Back");
		scene.Run("tap Options");
		// Status ends with the five toggle states. A fresh file reads sound, music and siren on,
		// signed out, and ads at the bottom.
		Assert.EndsWith("toggles soundOn musicOn sirenOn signedOut adsBottom", scene.Status());
		foreach (string toggle in new[] { "AudioEnabler", "MusicEnabler", "AdsLocation", "SirenToggle" }) scene.Run("tap " + toggle);
		Assert.EndsWith("toggles soundOff musicOff sirenOff signedOut adsTop", scene.Status());
		// The file already holds the new values with no further step, so each toggle tap must save
		// at once.
		string[] saved = File.ReadAllLines(file);
		Assert.Contains("AudioEnabled=0", saved);
		Assert.Contains("MusicEnabled=0", saved);
		Assert.Contains("sirenEnabled=1", saved);
		Assert.Contains("adsLocation=0", saved);
		Assert.Contains("ad: banner hidden at Top", Game.Printed());
		scene.Run("tap BackOptions");
		Assert.True(scene.gui.mainMenu.activeSelf);

		// The relaunch is a second open, so the promo panel has to be closed before Options can be
		// tapped. The toggles must keep the saved states, no sound line prints, and the banner
		// sits at the top.
		scene = Game.Launch(file);
		scene.Run("tap closeOtherLORSADEX");
		scene.Run("tap Options");
		Assert.EndsWith("toggles soundOff musicOff sirenOff signedOut adsTop", scene.Status());
		Assert.DoesNotContain("sound:", Game.Printed());
		Assert.Contains("ad: banner hidden at Top", Game.Printed());
	}

	[Fact]
	public void SignInFromTheQuestionAndOptionsAndBoardsThatSignInWhenSignedOut()
	{
		string file = Game.NewPrefsFile();
		Scene scene = Game.Launch(file);
		scene.Run("tap GPlusToggle");
		Assert.False(scene.gui.googlePlus.activeSelf);
		Assert.Equal(1, SaveManager.gPlusEnabled);
		Assert.Contains("social: authenticate", Game.Printed());
		scene.Run("tap LeaderBoards");
		scene.Run("tap Achievements");
		Assert.Contains("social: leaderboard UI", Game.Printed());
		Assert.Contains("social: achievements UI", Game.Printed());

		scene.Run("tap Options");
		scene.Run("tap GPlusToggle");
		Assert.Contains("play games: sign out", Game.Printed());
		Assert.Contains("GplusEnabled=0", File.ReadAllLines(file));
		Assert.EndsWith("signedOut adsBottom", scene.Status());
		scene.Run("tap BackOptions");
		// mark is the printed length before the tap, so Substring(mark) holds only what that tap
		// printed. While signed out, LeaderBoards must authenticate and set gPlusEnabled back to 1
		// instead of opening the board.
		int mark = Game.Printed().Length;
		scene.Run("tap LeaderBoards");
		Assert.Equal(1, SaveManager.gPlusEnabled);
		Assert.DoesNotContain("leaderboard UI", Game.Printed().Substring(mark));
		Assert.Contains("social: authenticate", Game.Printed().Substring(mark));
	}

	[Fact]
	public void RemoveAdsAnswersUnpaidAndARecordedPurchaseRemovesAdsOnTheNextLaunch()
	{
		string file = Game.NewPrefsFile();
		Scene scene = Game.Launch(file);
		scene.Run("tap Back");
		scene.Run("tap NoAds");
		scene.Run("tap Options");
		scene.Run("tap RestorePurchase");
		Assert.Contains("billing: purchase removeads: unpaid", Game.Printed());
		Assert.Contains("billing: restore: nothing to restore", Game.Printed());
		Assert.Equal(0, SaveManager.adsRemoved);
		Assert.False(scene.thanks.activeSelf);
		scene.Run("tap BackOptions");
		scene.Run("tap PlayNow");
		Assert.Contains("ad: banner shown at Bottom", Game.Printed());

		// The purchase is recorded before the relaunch so that launch reads it. The finally block
		// empties Unibiller's purchases field through reflection, so later tests start without the
		// purchase even when an assert fails.
		Unibiller.RecordPurchase("removeads");
		try
		{
			File.AppendAllLines(file, new[] { "showAd=4" });
			scene = Game.Launch(file);
			scene.Run("tap closeOtherLORSADEX");
			Assert.Equal(1, SaveManager.adsRemoved);
			Assert.True(scene.thanks.activeSelf);
			// With ads removed, the NoAds button is hidden. A whole round to the end screen must
			// then print no banner or interstitial line.
			Assert.False(scene.buttons.First(b => b.name == "NoAds").activeSelf);
			scene.Run("tap PlayNow");
			scene.Run("wait 1");
			Game.Fall(scene);
			Assert.True(scene.gameplay.replayButton.activeSelf);
			Assert.DoesNotContain("ad: banner shown", Game.Printed());
			Assert.DoesNotContain("ad: interstitial", Game.Printed());
		}
		finally
		{
			((System.Collections.IDictionary)typeof(Unibiller).GetField("purchases", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		}
	}

	[Fact]
	public void RatingOpensTheStorePageAndIsSavedButNotFromTheMenuWhileTheQuestionIsOpen()
	{
		string file = Game.NewPrefsFile();
		Scene scene = Game.Launch(file);
		// While the sign-in question is open, the menu's RateThisApp prints no URL. RateThisApp2
		// on the question opens the page and closes the question, after which the menu button
		// opens it too, so two identical lines are expected.
		scene.Run("tap RateThisApp");
		Assert.DoesNotContain("open URL", Game.Printed());
		scene.Run("tap RateThisApp2");
		Assert.False(scene.gui.googlePlus.activeSelf);
		scene.Run("tap RateThisApp");
		Assert.Equal(2, Game.Printed().Split('\n').Count(l => l == "open URL: market://details?id=com.LORSADEX.highrise"));
		Assert.Contains("RatedAlready=1", File.ReadAllLines(file));
	}

	[Fact]
	public void ShareOpensTwitterTweetsTheBestScoreAndSendsAnAndroidIntent()
	{
		// The score 7 comes from the prefilled file. The tweet text is URL-escaped, with spaces
		// turned to +, while the intent text stays plain.
		Scene scene = Game.Launch(Game.Prefs("Best Score=7"));
		scene.Run("tap Back");
		scene.Run("tap Twitter");
		scene.Run("tap TweetScore");
		scene.Run("tap ShareScore");
		string printed = Game.Printed();
		// The trailing \n pins this URL as a whole printed line, not the prefix of a longer
		// address.
		Assert.Contains("open URL: http://twitter.com/cysanex\n", printed);
		Assert.Contains("open URL: http://twitter.com/intent/tweet?text=My+highest+score+is+7+in+", printed);
		Assert.Contains("android: android.content.Intent.putExtra(EXTRA_SUBJECT, ", printed);
		Assert.Contains("android: android.content.Intent.putExtra(EXTRA_TEXT, My highest score is 7 in ", printed);
		Assert.Contains("android: currentActivity.startActivity(createChooser)", printed);
	}

	[Fact]
	public void ThePromoPanelShowsTheGamesInTurnOpensTheirPagesAndClosesToTheMenu()
	{
		string file = Game.NewPrefsFile();
		// The first launch only counts an open; the second shows the promo panel.
		Game.Launch(file);
		Scene scene = Game.Launch(file);
		SpriteRenderer banner = scene.buttons.First(b => b.name == "Website").GetComponent<SpriteRenderer>();
		Assert.Equal("promoGame0", banner.sprite.name);
		scene.Run("tap Website");
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.LORSADEX.bingbong", Game.Printed());
		// After 180 frames the banner moves on to the second game, and tapping it now opens that
		// game's page. Website1 opens the developer page.
		scene.Run("wait 180");
		Assert.Equal("promoGame1", banner.sprite.name);
		scene.Run("tap Website");
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.LORSADEX.highrise", Game.Printed());
		scene.Run("tap Website1");
		Assert.Contains("open URL: http://play.google.com/store/apps/developer?id=Cysanex+Studios", Game.Printed());
		scene.Run("tap closeOtherLORSADEX");
		Assert.False(scene.gui.otherLORSADEX.activeSelf);
		Assert.True(scene.gui.mainMenu.activeSelf);
		// Once the panel is closed the banner stops turning: 200 more frames leave promoGame1 in
		// place.
		scene.Run("wait 200");
		Assert.Equal("promoGame1", banner.sprite.name);
	}

	[Fact]
	public void CarsAndPeopleCrossTheStreetAndTheBananaDancesAndTheCreeperExplodes()
	{
		Scene scene = Game.Launch(Game.NewPrefsFile());
		GameObject car = Game.Tagged("Car")[0];
		GameObject person = Game.Tagged("Person")[0];
		// The first car still exists at frame 420 and is destroyed by frame 440, while another
		// Car-tagged object is already present. The first person is gone within 1200 more frames.
		scene.Run("wait 420");
		Assert.True(car);
		scene.Run("wait 20");
		Assert.False(car);
		Assert.NotEmpty(Game.Tagged("Car"));
		scene.Run("wait 1200");
		Assert.False(person);

		// Copies of people[9] and people[10] start at this point on the left. Within 31 frames the
		// first has changed to the banana1 sprite and reported its achievement, and the second has
		// played its creep sound.
		Vector3 left = new Vector3(-5.5f, -3, 0);
		var banana = (GameObject)Object.Instantiate(scene.people[9], left, Quaternion.identity);
		var creeper = (GameObject)Object.Instantiate(scene.people[10], left, Quaternion.identity);
		scene.Run("wait 31");
		Assert.Equal("banana1", banana.renderer.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("social: progress ACHIEVEMENT_ID_PLACEHOLDER_2 100", Game.Printed());
		Assert.Contains("sound: creep on CreepPlayer1", Game.Printed());
		scene.Run("wait 170");
		Assert.Contains("social: progress ACHIEVEMENT_ID_PLACEHOLDER 100", Game.Printed());
		Assert.NotEmpty(Game.Tagged("Explode"));
		// The creeper copy is destroyed within 40 frames after Explode objects appear, and
		// Object's bool conversion then makes the old reference false.
		scene.Run("wait 40");
		Assert.False(creeper);
	}

	[Fact]
	public void AButtonGrowsWhilePressedAndActsOnRelease()
	{
		Scene scene = Game.Launch(Game.NewPrefsFile());
		GameObject back = scene.buttons.First(b => b.name == "Back");
		// Drives Host directly instead of through Run. On the held frame Back scales to 1.015 but
		// acts on nothing. On the next frame the button is no longer held while Input.wasHeld is
		// still true, so GetMouseButtonUp fires: the scale returns to 1 and the question closes.
		Host.mousePosition = scene.ScreenPoint(back);
		Host.mouseHeld = true;
		Host.Frame();
		Assert.Equal(1.015f, back.transform.localScale.x, 4);
		Assert.True(scene.gui.googlePlus.activeSelf);
		Host.mouseHeld = false;
		Host.Frame();
		Assert.Equal(1, back.transform.localScale.x, 4);
		Assert.False(scene.gui.googlePlus.activeSelf);
	}
}

/*
 * Drives the game through the shared Game and Scene helpers and checks its rules. Each test starts
 * a scene on a fresh or seeded prefs file and steps it with script commands such as "wait",
 * "hold", "release", "land" and "tap". It then asserts on the static fields of Gameplay and
 * SaveManager, on the prefs file on disk, and on the lines collected by Game.Printed. The sound,
 * social, ad and download lines checked below come from that collected output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests
{
	[Fact]
	public void BlockTypeAndMarkerSpeedStepEveryFiveDropsAndTheCameraTargetGrowsFromTheThird()
	{
		Scene scene = Game.Play(Game.NewPrefsFile());
		Transform marker = scene.gameplay.placementArrow.transform;
		// Indexed by block type: after each drop the marker speed grows by the step for the type
		// just dropped.
		float[] steps = { 0.004f, 0.0025f, 0.002f, 0.0015f, 0.001f, 0.0005f };
		float speed = 0.02f, target = 0;
		for (int drop = 1; drop <= 26; drop++)
		{
			// Waits one frame at a time until a drop is allowed, capped at 1000 frames so a stuck
			// state fails the assertions instead of hanging.
			for (int i = 0; i < 1000 && !Gameplay.ableToDrop2; i++) scene.Run("wait 1");
			// By the fourth drop the camera target has already grown after drops 3 and 2, so the
			// camera must be between these heights.
			if (drop == 4) Assert.InRange(scene.camera.transform.position.y, 0.85f, 0.925f);
			// The first hold frame takes a reference position, and the second measures one frame
			// of marker travel, compared to four decimals.
			scene.Run("hold 1");
			float x = marker.position.x;
			scene.Run("hold 1");
			Assert.Equal(speed, Math.Abs(marker.position.x - x), 4);
			scene.Run("release");
			// Example: drops 1 to 5 give type 0 and drops 6 to 10 give type 1. Drop 26 would give
			// 5 without the cap, and the cap keeps the last type for later drops.
			int type = Math.Min((drop - 1) / 5, 5);
			Assert.Equal("block" + type + "(Clone)", Game.Tagged("Dropped").Last().name);
			// Example: after drops 1 to 5, speed is 0.02 + 5 × 0.004 = 0.04 when drop 6 is
			// measured.
			speed += steps[type];
			// Drops 1 and 2 add nothing, drops 3 and 4 add 0.925 each, and later drops add 0.89.
			// After drop 5 the target is 2.74.
			target += drop > 4 ? 0.89f : drop > 2 ? 0.925f : 0;
			Assert.Equal(target, Gameplay.cameraChange, 3);
		}
	}
}

public class TipDetectionTests
{
	[Fact]
	public void TheCountdownScoresOnceAtOnePointTwoSeconds()
	{
		Scene scene = Game.Play(Game.NewPrefsFile());
		Game.Drop(scene);
		scene.Run("land");
		// The score arrives between 70 and 73 frames after landing, and the following 100 frames
		// must not score again.
		scene.Run("wait 70");
		Assert.Equal(0, Gameplay.playerScore);
		scene.Run("wait 3");
		Assert.Equal(1, Gameplay.playerScore);
		scene.Run("wait 100");
		Assert.Equal(1, Gameplay.playerScore);
		Assert.Single(Game.Printed().Split('\n'), l => l.StartsWith("sound: point"));
	}

	[Fact]
	public void ATiltPastPointThreeOfTheQuaternionEndsTheRound()
	{
		Scene scene = Game.Play(Game.NewPrefsFile());
		Game.Drop(scene);
		Transform block = Game.Tagged("Dropped").Last().transform;
		// A 34° z rotation gives a quaternion z of sin 17° ≈ 0.292, which is under the limit.
		// Adding 2° makes it sin 18° ≈ 0.309, which passes it.
		block.Rotate(0, 0, 34);
		scene.Run("wait 2");
		Assert.True(Gameplay.gameOn);
		block.Rotate(0, 0, 2);
		scene.Run("wait 2");
		Assert.False(Gameplay.gameOn);
		Assert.Equal(1, SaveManager.gamesPlayed);
	}

	[Fact]
	public void AnEnemySquareTriggerEndsTheRoundTheLandedBlockDoesNotScoreAndContactPlaysTheCollapse()
	{
		Scene scene = Game.Play(Game.NewPrefsFile());
		Game.Drop(scene);
		scene.Run("land");
		Assert.Contains("sound: blockCollide", Game.Printed());
		GameObject block = Game.Tagged("Dropped").Last();
		// A trigger from an unrelated collider must leave the round running. Only the enemy-square
		// hit on the next step ends it.
		block.SendMessage("OnTriggerEnter", new GameObject("cloud").AddComponent<Collider>());
		scene.Run("wait 1");
		Assert.True(Gameplay.gameOn);
		Game.EnemySquareHits(block);
		scene.Run("wait 100");
		Assert.False(Gameplay.gameOn);
		Assert.Equal(0, Gameplay.playerScore);
		Assert.DoesNotContain("sound: point", Game.Printed());
		Assert.DoesNotContain("sound: collapse", Game.Printed());
		// The collapse sound plays only on contact with another dropped block, here the first one.
		block.SendMessage("OnCollisionEnter", new Collision(Game.Tagged("Dropped")[0]));
		Assert.Contains("sound: collapse", Game.Printed());
	}
}

public class RoundEndTests
{
	[Fact]
	public void TheBestScoreIsKeptWhenARoundScoresLess()
	{
		// Game.Prefs seeds the prefs file with the given line, so the round starts with a stored
		// best of 5.
		string file = Game.Prefs("Best Score=5");
		Scene scene = Game.Play(file);
		Game.Point(scene);
		Game.Fall(scene);
		Assert.Equal("5", scene.gameplay.playerHighScoreText.text);
		Assert.Contains("Best Score=5", File.ReadAllLines(file));
	}

	[Fact]
	public void TheLeaderboardAndScoreAchievementsAreReportedOnlyWhenSignedIn()
	{
		// Runs once signed out and once signed in. The best score is saved either way, but both
		// social lines must follow the sign-in flag.
		foreach (int signedIn in new[] { 0, 1 })
		{
			Scene scene = Game.Play(Game.Prefs("GplusEnabled=" + signedIn));
			for (int i = 0; i < 10; i++) Game.Point(scene);
			Game.Fall(scene);
			Assert.Equal(10, SaveManager.bestScore);
			string printed = Game.Printed();
			Assert.Equal(signedIn == 1, printed.Contains("social: progress YOUR_ACHIEVEMENT_ID_OOPSIE 100"));
			Assert.Equal(signedIn == 1, printed.Contains("social: score 10 to YOUR_LEADERBOARD_ID_FIRESTORM"));
		}
	}

	[Fact]
	public void TheSixPointCounterReportsAtThreeAndWrapsOnTheNextRound()
	{
		// Six points in a round move the counter from 2 to 3 and report the achievement. The
		// following pointless round must reset it to 0.
		string file = Game.Prefs("slender=2");
		Scene scene = Game.Play(file);
		for (int i = 0; i < 6; i++) Game.Point(scene);
		Game.Fall(scene);
		Assert.Contains("slender=3", File.ReadAllLines(file));
		Assert.Contains("social: progress YOUR_ACHIEVEMENT_ID_SLENDER_MAN 100", Game.Printed());
		scene.Run("tap GoButton");
		Game.Fall(scene);
		Assert.Contains("slender=0", File.ReadAllLines(file));
	}
}

public class AdPacingTests
{
	[Fact]
	public void AFullScreenAdFollowsEveryFifthFinishedRound()
	{
		Scene scene = Game.Play(Game.NewPrefsFile());
		for (int round = 1; round <= 5; round++)
		{
			// No ad may appear before any of the first five rounds has finished.
			Assert.DoesNotContain("ad: interstitial shown", Game.Printed());
			Game.Fall(scene);
			scene.Run("tap GoButton");
		}
		Assert.Single(Game.Printed().Split('\n'), l => l == "ad: interstitial shown");
		// The round counter goes back to zero once the ad has shown.
		Assert.Equal(0, SaveManager.showAd);
	}
}

public class SoundTests
{
	[Fact]
	public void AMutedSirenStaysSilentWhileTheFireStillSounds()
	{
		Scene scene = Game.Play(Game.Prefs("sirenEnabled=1"));
		Game.Fall(scene);
		Assert.DoesNotContain("sound: siren", Game.Printed());
		Assert.Contains("sound: fireLoop on FirePlayer", Game.Printed());
	}

	[Fact]
	public void SoundOffStopsEveryEffectSourceAndPlaysNothing()
	{
		Scene scene = Game.Play(Game.NewPrefsFile());
		Game.Point(scene);
		Game.Fall(scene);
		scene.Run("tap BackFromGame");
		scene.Run("wait 2");
		scene.Run("tap Options");
		// The effect sources are every audio child except the two music players.
		AudioSource[] effects = Game.Children(scene.audio.gameObject).Select(c => c.GetComponent<AudioSource>())
			.Where(s => s != scene.audio.musicPlayer && s != scene.audio.GameMusicPlayer).ToArray();
		// More than three effects are still playing after a scored round, so the next check shows
		// that sound-off actually stops them.
		Assert.True(effects.Count(s => s.isPlaying) > 3);
		scene.Run("tap AudioEnabler");
		Assert.All(effects, s => Assert.False(s.isPlaying));
		Assert.True(scene.audio.musicPlayer.isPlaying);
		// Only output printed after sound-off counts, so sounds from the earlier round cannot pass
		// the check.
		int mark = Game.Printed().Length;
		scene.Run("tap BackOptions");
		scene.Run("tap PlayNow");
		Game.Point(scene);
		Game.Fall(scene);
		// With sound off, a full round must print no sound line apart from the game music.
		Assert.Equal(new[] { "sound: gameMusic on GameMusicPlayer" }, Game.Printed().Substring(mark).Split('\n').Where(l => l.StartsWith("sound:")).Distinct());
	}
}

public class InputManagerTests
{
	static Touch Finger(Vector3 at, TouchPhase phase)
	{
		return new Touch { position = new Vector2(at.x, at.y), phase = phase };
	}

	[Fact]
	public void ATouchPressesAndReleasesAsTheMouseDoesAndSlidingOffActsOnce()
	{
		Scene scene = Game.Launch(Game.NewPrefsFile());
		scene.input.useTouch = true;
		GameObject back = scene.buttons.First(b => b.name == "Back");
		// A touch press scales the button to 1.015, as a mouse press does, and the touch release
		// triggers it.
		Host.touches = new[] { Finger(scene.ScreenPoint(back), TouchPhase.Began) };
		Host.Frame();
		Assert.Equal(1.015f, back.transform.localScale.x, 4);
		Host.touches = new[] { Finger(scene.ScreenPoint(back), TouchPhase.Ended) };
		Host.Frame();
		Assert.False(scene.gui.googlePlus.activeSelf);

		Host.touches = new[] { Finger(scene.ScreenPoint(scene.buttons.First(b => b.name == "Twitter")), TouchPhase.Began) };
		Host.Frame();
		// Moving the touch off the held button already acts once, so the later release must not
		// act a second time.
		Host.touches = new[] { Finger(new Vector3(640, 90, 0), TouchPhase.Moved) };
		Host.Frame();
		Assert.Single(Game.Printed().Split('\n'), l => l.StartsWith("open URL"));
		Host.touches = new[] { Finger(new Vector3(640, 90, 0), TouchPhase.Ended) };
		Host.Frame();
		Assert.Single(Game.Printed().Split('\n'), l => l.StartsWith("open URL"));
	}

	[Fact]
	public void SlidingTheMouseOffAHeldButtonActsOnce()
	{
		Scene scene = Game.Launch(Game.NewPrefsFile());
		scene.Run("tap Back");
		GameObject twitter = scene.buttons.First(b => b.name == "Twitter");
		Host.mousePosition = scene.ScreenPoint(twitter);
		Host.mouseHeld = true;
		Host.Frame();
		Host.mousePosition = new Vector3(640, 90, 0);
		Host.Frame();
		// Sliding off restores the pressed scale to 1 before the release arrives.
		Assert.Equal(1, twitter.transform.localScale.x, 4);
		Host.mouseHeld = false;
		Host.Frame();
		Assert.Single(Game.Printed().Split('\n'), l => l.StartsWith("open URL"));
	}
}

public class ResolutionManagerTests
{
	[Fact]
	public void AnAspectWithinAHundredthTakesTheFirstFactorInOrderAndOthersFallBackToOnePointFive()
	{
		// Each entry is width, height and expected city scale × 1000. The two narrow aspects,
		// 0.745 and 0.666, must each match a factor. The square one matches none and falls back to
		// 1.5, which also prints the not-found message.
		foreach (int[] screen in new[] { new[] { 745, 1000, 422 }, new[] { 666, 1000, 375 }, new[] { 1000, 1000, 1500 } })
		{
			// Resets static game state so each screen size starts a fresh scene.
			Game.Fresh();
			Screen.width = screen[0];
			Screen.height = screen[1];
			Scene scene = Scene.Launch(Game.NewPrefsFile());
			Assert.Equal(screen[2] / 1000f, scene.city.transform.localScale.x, 4);
		}
		Assert.Contains("Aspect Ratio not found", Game.Printed());
	}
}

public class WindowDecisionTests
{
	[Fact]
	public void EachOccupiedWindowReleasesItsPeopleOnceWhenTheRoundEnds()
	{
		Scene scene = Game.Play(Game.NewPrefsFile());
		Game.Drop(scene);
		scene.Run("wait 1");
		GameObject block = Game.Tagged("Dropped").Last();
		WindowDecision[] windows = Game.Children(block).Select(c => c.GetComponent<WindowDecision>()).Where(w => w).ToArray();
		// One chosen sprite type for each of the first four windows. The expected fallen people
		// below depend on these types.
		int[] types = { 9, 4, 15, 16 };
		for (int i = 0; i < 4; i++) windows[i].GetComponent<SpriteRenderer>().sprite = windows[i].windowType[types[i]];
		Game.EnemySquareHits(block);
		scene.Run("wait 30");
		string[] fallen = Game.Tagged("Person").Where(p => p.GetComponent<PersonFall>()).Select(p => p.name).OrderBy(n => n).ToArray();
		Assert.Equal(new[] { "fallingPerson0(Clone)", "fallingPerson5(Clone)", "fallingPerson7(Clone)", "fallingPerson8(Clone)", "fallingPerson9(Clone)" }, fallen);
		Assert.All(windows, w => Assert.Equal("windowBurned", w.GetComponent<SpriteRenderer>().sprite.name));
		Assert.Single(Game.Printed().Split('\n'), l => l.StartsWith("sound: willhelm"));
		Assert.Single(Game.Printed().Split('\n'), l => l.StartsWith("play games: increment ACHIEVEMENT_ID_PLACEHOLDER_1"));
		// A landing fallen person plays the splat sound.
		scene.Run("land");
		Assert.Contains("sound: splat", Game.Printed());
	}

	[Fact]
	public void TheSixPointCounterAtThreePutsTypeSeventeenInEveryWindow()
	{
		// A counter of 3 forces type 17 in every window of the next dropped block.
		Scene scene = Game.Play(Game.Prefs("slender=3"));
		Game.Drop(scene);
		scene.Run("wait 1");
		Assert.All(Game.Children(Game.Tagged("Dropped").Last()).Where(c => c.GetComponent<WindowDecision>()),
			w => Assert.Equal("window17", w.GetComponent<SpriteRenderer>().sprite.name));
	}
}

public class MoreByDownloadTests
{
	static Texture Download(byte[] picture)
	{
		// Sets the bytes the download returns, with null meaning no answer.
		Game.picture = picture;
		Scene scene = Game.Launch(Game.NewPrefsFile());
		var clock = Stopwatch.StartNew();
		while (!Game.Printed().Contains("download: http://gameslist.studio.example/GamesListAndroid.png: ") && clock.ElapsedMilliseconds < 20000) scene.Run("wait 10");
		// A null answer is reported as 0 bytes.
		Assert.Contains("download: http://gameslist.studio.example/GamesListAndroid.png: " + (picture ?? new byte[0]).Length + " bytes", Game.Printed());
		return scene.moreBy.renderer.material.mainTexture;
	}

	[Fact]
	public void APictureOverFiveThousandBytesReplacesTheTexture()
	{
		Texture texture = Download(new byte[5001]);
		Assert.Equal(5001, ((Texture2D)texture).bytes.Length);
	}

	[Fact]
	public void ASmallerAnswerOrNoneLeavesTheTexture()
	{
		// Exactly 5000 bytes is not enough to replace the texture, and neither is a missing
		// answer.
		Assert.Equal("moreGames", Download(new byte[5000]).name);
		Assert.Equal("moreGames", Download(null).name);
	}
}

/*
 * The rules that the jobs rest on: scoring, throwing and the high score.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test starts the player through the session helpers and drives it with commands: play()
/// enters a game with the wheel stopped, throwAt clicks on a named object, and run("wait 0.6")
/// gives each dart time to land. Only then does the test check the score, level, darts or shown
/// text on the level component. Some tests set fields such as _level, _tries or the mouse delay
/// beforehand to force the case they check.
/// </summary>
public class rules : session
{
	[Fact]
	public void the_score_is_the_band_of_the_distance_times_the_level()
	{
		level game = play();
		// At level 2 every band doubles, so targetA's 800 is a band of 400.
		game._level = 2;
		throwAt(find("targetA"));
		run("wait 0.6");
		Assert.Equal(800, game._score);
		// Offsets of 1 and 5 pixels move the hit into the 200 and 100 bands, which score 400 and
		// 200 at level 2.
		throwAt(find("targetB"), 1);
		run("wait 0.6");
		Assert.Equal(800 + 400, game._score);
		throwAt(find("targetC"), 5);
		run("wait 0.6");
		Assert.Equal(800 + 400 + 200, game._score);
		Assert.Equal(1, game._lol);
	}

	[Fact]
	public void a_second_dart_on_a_hit_target_scores_nothing()
	{
		level game = play();
		// A zero delay lets the second click throw at once instead of being ignored.
		game.GetComponent<mouseControls>()._delay = 0;
		throwAt(find("targetA"));
		throwAt(find("targetA"));
		run("wait 0.6");
		Assert.Equal(2, darts.Length);
		Assert.Equal(400, game._score);
		Assert.Single(Object.FindObjectsOfType<fadeOut>());
	}

	[Fact]
	public void throws_wait_out_the_reset_delay_and_the_throw_delay()
	{
		// The click 0.5 s after starting falls inside the reset delay, so it throws nothing.
		run("wait 1.1", "click 240 400", "wait 0.5", "click 240 250");
		Assert.Empty(darts);
		// The second click comes 0.2 s after the first and is dropped by the throw delay, while a
		// click 0.4 s later is accepted.
		run("wait 1.1", "click 240 250", "wait 0.2", "click 240 250");
		Assert.Single(darts);
		run("wait 0.4", "click 240 250");
		Assert.Equal(2, darts.Length);
	}

	[Fact]
	public void hits_after_game_over_score_nothing()
	{
		level game = play();
		// With a single try, the face hit ends the game before the targetA dart lands.
		game._tries = 1;
		game.GetComponent<mouseControls>()._delay = 0;
		throwAt(find("faceIdle"));
		throwAt(find("targetA"));
		run("wait 0.6");
		Assert.Equal(0, game._level);
		Assert.Equal("0 Bulls eye", Object.FindObjectsOfType<fadeOut>().Single().GetComponent<TextMesh>().text);
		Assert.Equal(0, game._score);
	}

	// A score of 400 against a best of 400 or 500.
	[Theory]
	[InlineData(400, " You're the Boss !! \n NEW HIGH SCORE !!", "boss", "cheer")]
	[InlineData(500, "Forever Alone !!\n You cant pass 500", "alone", "sigh")]
	public void the_high_score_is_saved_only_when_beaten_and_a_tie_shows_as_new(int best, string message, string shown, string sound)
	{
		// The stored best is compared against the 400 that targetD scores.
		PlayerPrefs.SetInt("highscore", best);
		play();
		throwAt(find("targetD"));
		run("wait 0.6");
		lose();
		Assert.Equal("end", Application.loadedLevelName);
		Assert.Equal(best, PlayerPrefs.GetInt("highscore"));
		Assert.Equal(message, text("hscore"));
		Assert.NotNull(GameObject.Find(shown));
		Assert.Contains("sound: " + sound + "\n", output);
	}
}

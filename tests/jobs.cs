/*
 * One test for each job in shared/JOBS.md, in its order.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class jobs : session
{
	[Fact]
	public void start_screen_slides_the_title_in_and_a_late_tap_starts_the_game()
	{
		Transform title = find("title");
		run("wait 0.3", "click 240 400");
		// "wait 0.3" is 18 frames, inside the 0.5 s _moveDelay that player.start gives the title,
		// so the title is expected still at y 6 and the early tap ignored.
		Assert.Equal(6, title.position.y);
		Assert.Equal("start", Application.loadedLevelName);
		run("wait 3");
		Assert.Equal(new Vector3(0, 1.5f, 0), title.position);
		// The tap is followed by "wait 0.1" because LoadLevel only records the scene and the load
		// runs at the end of a frame.
		run("click 240 400", "wait 0.1");
		Assert.Equal("memes", Application.loadedLevelName);
		Assert.Contains("analytics: screen Start\n", output);
		Assert.Contains("analytics: screen In-Game\n", output);
	}

	[Fact]
	public void music_survives_scene_loads_and_plays_one_random_clip_after_another()
	{
		GameObject music = GameObject.FindGameObjectsWithTag("Music").Single();
		play(false);
		Assert.Same(music, GameObject.FindGameObjectsWithTag("Music").Single());
		Assert.Single(Regex.Matches(output, "sound: tune"));
		// 41 seconds outlasts the longest tune, 40 s, so at least one clip has ended and another
		// must have started.
		run("wait 41");
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		Assert.True(Regex.Matches(output, "sound: tune").Count >= 2);
	}

	[Fact]
	public void a_click_throws_a_dart_that_flies_to_the_hit_point_and_lands()
	{
		play();
		// Pixel (240, 250) is world (0, -1.5) at 100 pixels a unit, where the ray meets the
		// wheel's front below the face and between the targets.
		run("click 240 250", "wait 0.1");
		dart thrown = darts.Single();
		Assert.Equal(0, thrown.transform.position.x, 3);
		Assert.InRange(thrown.transform.position.y, -1.5f, -0.3f);
		Assert.True(thrown.GetComponent<Animation>().IsPlaying("shoot"));
		run("wait 0.3");
		Assert.True(thrown.GetComponent<Animation>().IsPlaying("hit"));
		Assert.Equal(-1.5f, thrown.transform.position.y, 3);
	}

	[Fact]
	public void a_bullseye_scores_shows_its_text_and_the_face_and_the_target_goes()
	{
		level game = play();
		Transform mark = find("targetA");
		face f = find("faceIdle").GetComponent<face>();
		throwAt(mark);
		run("wait 0.6");
		Assert.Equal(400, game._score);
		Assert.Equal(1, game._lol);
		fadeOut fx = Object.FindObjectsOfType<fadeOut>().Single();
		Assert.Equal("400 Bulls eye", fx.GetComponent<TextMesh>().text);
		Assert.Equal(0, fx.renderer.material.color.b);
		Assert.Same(f._faces[3], f.GetComponent<MeshFilter>().mesh);
		Assert.Contains("sound: ouch3\n", output);
		Assert.Equal(0.1f, mark.localScale.x);
		Assert.False(mark.gameObject.active);
		Assert.Same(game.transform, darts.Single().transform.parent);
		run("wait 0.8");
		Assert.False(fx);
	}

	[Fact]
	public void hitting_the_victim_costs_a_try_and_hurts_the_face_for_a_while()
	{
		level game = play(false);
		face f = find("faceIdle").GetComponent<face>();
		throwAt(f.transform);
		run("wait 0.4");
		Assert.Equal(2, game._tries);
		Assert.Equal("2", game._GUItries.GetComponent<TextMesh>().text);
		Assert.NotSame(f._faces[0], f.GetComponent<MeshFilter>().mesh);
		Assert.Matches("sound: ouch[123]\n", output);
		Assert.True(darts.Single().GetComponent<fall>().enabled);
		// localEulerAngles wraps angles into 0 to 360, so a z turn of -0.1 × _speed degrees reads
		// as 360 minus it; the last argument is decimal places.
		Assert.Equal(360 - 0.1f * game._speed, f.transform.localEulerAngles.z, 2);
		run("wait 3");
		Assert.Empty(darts);
		Assert.Same(f._faces[0], f.GetComponent<MeshFilter>().mesh);
	}

	[Fact]
	public void a_dart_in_the_wheel_rides_it_then_falls_and_a_miss_falls_at_once()
	{
		level game = play(false);
		run("click 240 250", "wait 0.6");
		dart stuck = darts.Single();
		Vector3 at = stuck.transform.position;
		Assert.Same(game.transform, stuck.transform.parent);
		Assert.Contains("sound: hit\n", output);
		Assert.DoesNotContain("sound: miss", output);
		// Pixel (20, 700) is world (2.2, 3), off the wheel, so the ray lands on the background
		// sphere and counts as a miss.
		run("click 20 700", "wait 0.4");
		Assert.Contains("sound: miss\n", output);
		Assert.True(darts.Single(d => d != stuck).GetComponent<fall>().enabled);
		Assert.Null(darts.Single(d => d != stuck).transform.parent);
		Assert.False(stuck.GetComponent<fall>().enabled);
		Assert.NotEqual(at, stuck.transform.position);
		run("wait 4.5");
		Assert.True(stuck.GetComponent<fall>().enabled);
	}

	[Fact]
	public void the_hud_counts_the_score_up_to_the_total()
	{
		level game = play();
		throwAt(find("targetB"));
		// Each "wait 0.01" rounds 0.6 frames up to one, so this steps frame by frame, at most 60,
		// until a score is counted; the next wait adds one frame more.
		for (int i = 0; i < 60 && game._score == 0; i++)
			run("wait 0.01");
		run("wait 0.01");
		Assert.Equal("40", text("score"));
		Assert.Equal("1", text("lol"));
		run("wait 2");
		Assert.Equal("400", text("score"));
		Assert.Equal("3", text("tries"));
		Assert.Equal("LEVEL 1", text("level"));
	}

	[Fact]
	public void clearing_every_target_raises_the_level_reverses_the_wheel_and_brings_them_back()
	{
		level game = play();
		run("click 240 250", "wait 0.6");
		dart stuck = darts.Single();
		// Enumerating a Transform walks a copy of its child list, so targets changing during the
		// loop don't disturb it.
		foreach (Transform mark in game._targets)
		{
			throwAt(mark);
			run("wait 0.6");
		}
		run("wait 0.2");
		Assert.Equal(2, game._level);
		Assert.Equal("LEVEL 2", text("level"));
		Assert.Equal(-1, game._direction);
		Assert.True(stuck.GetComponent<fall>().enabled);
		Assert.Null(GameObject.Find("targetA"));
		game._speedIncrement = 10;
		run("wait 3");
		Assert.Equal(-10, game._speed, 1);
		foreach (Transform mark in game._targets)
		{
			Assert.True(mark.gameObject.active);
			Assert.Equal(1, mark.localScale.x);
			Assert.Equal("target3", mark.renderer.material.mainTexture.name);
		}
		Assert.Equal("level2", find("prop").renderer.material.mainTexture.name);
	}

	[Fact]
	public void losing_every_try_stops_throws_zooms_in_and_saves_a_beaten_high_score()
	{
		// PlayerPrefs persist in PlayerPrefs.txt in the working folder, so the high score is reset
		// to keep earlier runs from deciding whether 400 beats it.
		PlayerPrefs.SetInt("highscore", 0);
		level game = play();
		throwAt(find("targetC"));
		run("wait 0.6");
		for (int i = 0; i < 3; i++)
		{
			throwAt(find("faceIdle"));
			run("wait 0.6");
		}
		Assert.Equal(0, game._level);
		Assert.True(Camera.main.GetComponent<zoomIn>().enabled);
		Assert.True(Camera.main.orthographicSize < 4);
		// Counted once the tries are gone: the next click must add no dart.
		int count = darts.Length;
		run("click 240 250", "wait 0.1");
		Assert.Equal(count, darts.Length);
		run("wait 1.2");
		Assert.Equal("end", Application.loadedLevelName);
		Assert.Equal(400, PlayerPrefs.GetInt("score"));
		Assert.Equal(400, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void the_end_screen_shows_the_score_and_a_new_best_and_a_tap_plays_again()
	{
		PlayerPrefs.SetInt("score", 500);
		PlayerPrefs.SetInt("highscore", 500);
		// LoadLevel only queues the scene; a frame of the "wait 0.1" that follows loads it.
		Application.LoadLevel("end");
		run("wait 0.1");
		Assert.Equal("500", text("score"));
		// A score of 500 equal to the saved best of 500 is expected to count as a new best,
		// showing boss and hiding alone.
		Assert.StartsWith(" You're the Boss", text("hscore"));
		Assert.Null(GameObject.Find("alone"));
		Assert.NotNull(GameObject.Find("boss"));
		Assert.Contains("sound: cheer\n", output);
		run("wait 1", "click 240 400");
		Assert.Equal("memes", Application.loadedLevelName);
	}

	[Fact]
	public void the_back_key_during_play_goes_to_the_start_screen()
	{
		play(false);
		run("back", "wait 0.1");
		Assert.Equal("start", Application.loadedLevelName);
		// One Start screen comes from boot, the other from the back key.
		Assert.Equal(2, Regex.Matches(output, "analytics: screen Start").Count);
	}
}

/*
 * Each test loads the Gameplay scene, drives the run with wait, tilt, tap, down, up, hit and enter
 * commands, then checks scene objects, player state, audio sources and saved prefs. The expected
 * numbers start from a base speed of 12, which both the speed-up past 4000 and the held speed
 * button raise by a factor of 1.2.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	/// <summary>
	/// These properties look the objects up on every use instead of storing them, since each Load
	/// brings in new scene objects.
	/// </summary>
	static PlayerClickListener Player { get { return Find("Horse").GetComponent<PlayerClickListener>(); } }
	static AudioScript Audio { get { return Find("HUD Camera").GetComponent<AudioScript>(); } }

	[Fact]
	public void RunScoresTimesAndSpeedsUpPast4000()
	{
		Load("Gameplay");
		Assert.Equal("60", Text("Score"));
		Play("wait 0.3");
		Assert.Equal("120", Text("Score"));
		Assert.Equal(10f + 12f * 10 / 30, At("Horse").z, 3);
		Assert.True(Audio.music.isPlaying && Audio.music.loop);
		Assert.True(Audio.galloping.isPlaying);
		Assert.Equal(1.22f, Audio.galloping.pitch);
		Assert.False(Shown("SpeedUpPopup"));
		// After 19.8 s in all, the score is past 4000, the clock shows 00:19, and both the popup
		// and the 1.2 times speed have arrived.
		Play("wait 19.5");
		Assert.Equal("4020", Text("Score"));
		Assert.Equal("00:19", Text("GameTime"));
		Assert.True(Shown("SpeedUpPopup"));
		Assert.Equal(12f * 1.2f, Player.speed, 4);
	}

	[Fact]
	public void TiltingSteersWithinTheLanes()
	{
		Load("Gameplay");
		Play("tilt 0.5", "wait 0.1");
		Assert.True(At("Horse").x > 277.3f);
		Play("tilt 1", "wait 2");
		// Full tilt either way stops at the lane edges, 279.0398 and 275.3727, the same range the
		// opponent moves in.
		Assert.Equal(279.0398f, At("Horse").x);
		Play("tilt -1", "wait 3");
		Assert.Equal(275.3727f, At("Horse").x);
	}

	[Fact]
	public void JumpRisesLandsAndCanBeRepeated()
	{
		Load("Gameplay");
		float ground = At("Horse").y;
		// With the stub motor's jump speed 8 and gravity 20, the horse is about 2.4 - 0.9 = 1.5
		// above ground after 0.3 s and is back down by 0.8 s.
		Play("tap Jump", "wait 0.3");
		Assert.True(At("Horse").y > ground + 1);
		Assert.False(Audio.galloping.isPlaying);
		Play("tap Jump", "wait 1");
		Assert.Equal(ground, At("Horse").y);
		Assert.True(Audio.galloping.isPlaying);
		Assert.True(Find("Horse").animation["horse_galloping"].enabled);
		Play("tap Jump", "wait 0.3");
		Assert.True(At("Horse").y > ground + 1);
	}

	[Fact]
	public void SpeedButtonHeldRunsFaster()
	{
		Load("Gameplay");
		float z = At("Horse").z;
		Play("down Speed", "wait 1");
		// Over one second the z gain equals the speed: 12 × 1.2 = 14.4 while the button is held,
		// and 12 again once it is released.
		Assert.Equal(12f * 1.2f, At("Horse").z - z, 2);
		z = At("Horse").z;
		Play("up Speed", "wait 1");
		Assert.Equal(12f, At("Horse").z - z, 2);
	}

	[Fact]
	public void PauseStopsTimeAndShowsThePauseScreen()
	{
		Load("Gameplay");
		Play("tap Pause");
		Vector3 at = At("Horse");
		string score = Text("Score");
		Play("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PauseScreen"));
		Assert.Equal(at, At("Horse"));
		Assert.Equal(score, Text("Score"));
	}

	[Fact]
	public void HurdlesAndOpponentsTakeHealthUntilTheRunIsOver()
	{
		StaticVariables.HorseID = 3;
		PlayerPrefs.SetInt("UserCash", 100);
		Load("Gameplay");
		Play("hit Hurdle");
		Assert.Equal(30f, StaticVariables.mHealth);
		// The bar's scale reads as health over 40 here: 30 gives 0.75, and after the opponent's
		// 20, 10 gives 0.25.
		Assert.Equal(0.75f, Find("HealthBar").transform.localScale.x, 4);
		Assert.Equal("hurdle", Audio.sounds.clip.name);
		Play("hit Opponent");
		Assert.Equal(10f, StaticVariables.mHealth);
		Assert.Equal(0.25f, Find("HealthBar").transform.localScale.x, 4);
		Assert.Equal("opponent", Audio.sounds.clip.name);
		// The coin is added to the saved 100 when the third hit empties the health, so 101 is
		// stored and the cash text shows 1.
		Play("enter coin", "wait 1", "hit Hurdle");
		Vector3 camera = At("Camera");
		Assert.Equal(0f, Find("HealthBar").transform.localScale.x);
		Assert.Equal(101, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal("1 ", Text("Cash"));
		Assert.Equal("0.0 kms", Text("Distance"));
		Assert.Equal("00:01", Text("Time"));
		Assert.False(Shown("Buttons"));
		Assert.False(Audio.galloping.isPlaying);
		Play("wait 0.3");
		Assert.False(Shown("GameOver"));
		Play("wait 0.2");
		Assert.True(Shown("GameOver"));
		Assert.Equal(camera, At("Camera"));
		Assert.Equal(0f, Player.speed);
		// A hit after the run is over must not add the coin to the saved cash again.
		Play("hit Hurdle");
		Assert.Equal(101, PlayerPrefs.GetInt("UserCash"));
	}

	[Fact]
	public void CoinsComeBackAndGrassHealsToFull()
	{
		Load("Gameplay");
		GameObject coin = Find("coin");
		Play("enter coin");
		Assert.Equal(1, Player.coin_count);
		Assert.False(coin.activeSelf);
		Assert.True(Find("CoinParticle").GetComponent<ParticleSystem>().isPlaying);
		Play("wait 3");
		Assert.True(coin.activeSelf);

		GameObject grass = Find("grass");
		Play("hit Hurdle", "enter grass");
		Assert.Equal(20f, StaticVariables.mHealth);
		Assert.Equal(1f, Find("HealthBar").transform.localScale.x);
		Assert.False(grass.activeSelf);
		Assert.True(Shown("Splash"));
		Play("wait 1");
		Assert.False(Shown("Splash"));
	}

	[Fact]
	public void PassingADetectorMovesTheOtherPatchAheadAndLaterSwitchesHurdles()
	{
		Load("Gameplay");
		parallexScrolling track = Find("Horse").GetComponent<parallexScrolling>();
		// Every coin is put at x 0 first, so a patch whose coins were placed again shows values
		// from track.xpositions, while a patch left alone still shows 0.
		foreach(Enviroment patch in track.TestEnviroment)
			foreach(GameObject coin in patch.coinspack)
				coin.transform.position = new Vector3(0, coin.transform.position.y, coin.transform.position.z);
		float z = At("Patch2").z;
		Play("enter Patch1/ScrollDetector");
		Assert.Equal(z + 518.44f, At("Patch2").z, 2);
		Assert.All(track.TestEnviroment[1].coinspack, coin => Assert.Equal(0f, coin.transform.position.x));

		z = At("Patch1").z;
		Play("enter Patch2/ScrollDetector");
		Assert.Equal(z + 518.44f, At("Patch1").z, 2);
		Assert.Single(track.TestEnviroment[0].TestHurdles, hurdle => hurdle.activeSelf);
		Assert.All(track.TestEnviroment[0].coinspack, coin => Assert.Contains(coin.transform.position.x, track.xpositions));

		// Only two hurdles are kept, one of them active; after 30 round trips exactly one is still
		// active.
		GameObject[] two = track.TestEnviroment[0].TestHurdles.Take(2).ToArray();
		two[0].SetActive(true);
		two[1].SetActive(false);
		track.TestEnviroment[0].TestHurdles = two;
		for(int pass = 0; pass < 30; pass++)
			Play("enter Patch1/ScrollDetector", "enter Patch2/ScrollDetector");
		Assert.Single(two, hurdle => hurdle.activeSelf);
	}

	[Fact]
	public void OpponentTurnsBackAtEachEdge()
	{
		Load("Gameplay");
		float least = float.MaxValue, most = float.MinValue;
		// The extremes over 150 frames must lie at the same lane edges the tilt test reaches.
		for(int frame = 0; frame < 150; frame++)
		{
			Engine.Frame();
			least = Math.Min(least, At("Opponent").x);
			most = Math.Max(most, At("Opponent").x);
		}
		Assert.InRange(most, 279f, 279.1f);
		Assert.InRange(least, 275.3f, 275.4f);
	}

	[Fact]
	public void SoundsOffPlayNoSoundAndMusicOffNoMusic()
	{
		// With sounds off, the music still plays while galloping and effect sounds stay silent;
		// turning music off alone stops only the music.
		StaticVariables.soundsEnabled = false;
		Load("Gameplay");
		Play("hit Hurdle");
		Assert.True(Audio.music.isPlaying);
		Assert.False(Audio.galloping.isPlaying);
		Assert.False(Audio.sounds.isPlaying);

		StaticVariables.soundsEnabled = true;
		StaticVariables.MusicEnabled = false;
		Load("Gameplay");
		Assert.False(Audio.music.isPlaying);
		Assert.True(Audio.galloping.isPlaying);
	}
}

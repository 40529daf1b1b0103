/*
 * These tests check the store's offers and back button, the main menu's rate dialog, and the Timer
 * and Utils helpers, each starting from the reset done by GameTest.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void OffersGrantOnlyWhenPaidForAndBackReturns()
	{
		PlayerPrefs.SetInt("UserCash", 100);
		// The store's back button returns to the scene named in this pref.
		PlayerPrefs.SetString("StoreSceneStack", "Horse Selection");
		Load("Store");
		// Taps alone grant nothing: each purchase fails, cash stays 100 and Horse2 stays 0 until a
		// test purchase completes.
		Play("wait 0.1", "tap Offer1", "tap Offer5");
		Assert.Equal(100, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("Horse2"));
		Assert.Contains("purchaseFailedEvent", log.ToString());

		// offer1 adds 2000 coins, so 100 becomes 2100.
		GoogleIAB.testPurchase(Package + "offer1");
		Assert.Equal(2100, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal("2100", Text("Coins"));
		GoogleIAB.testPurchase(Package + "unlock_all");
		for(int horse = 1; horse <= 4; horse++)
			Assert.Equal(1, PlayerPrefs.GetInt("Horse" + horse));

		Play("tap BackButton", "wait 0.1");
		Assert.Equal("Horse Selection", Application.loadedLevelName);
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void RateMarksRatedOpensTheStoreAndEnablesTheButtons()
	{
		Load("Main Menu");
		Assert.Contains("facebook login failed", log.ToString());
		int touched = 0;
		Find("PlayButton").GetComponent<DialogButton>().TouchDown_Click_Event += button => touched++;
		// Before rating, the play button's touch event does not fire.
		Play("tap PlayButton");
		Assert.Equal(0, touched);

		// Rating saves Rated, opens the package's store page, and leaves the play button usable
		// and fully opaque.
		Play("tap RateUsButton", "tap PlayButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
		Assert.Contains("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, log.ToString());
		Assert.False(Shown("RateUsObj"));
		Assert.Equal(1, touched);
		Assert.Equal(1f, Find("PlayButton").GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void NotNowOnlyClosesTheDialog()
	{
		Load("Main Menu");
		Play("tap NotNowButton");
		Assert.False(Shown("RateUsObj"));
		Assert.True(Find("StoreButton").GetComponent<DialogButton>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("Rated"));
		Assert.DoesNotContain("OpenURL", log.ToString());
	}
}

public class TimerAndUtilsTests : GameTest
{
	[Fact]
	public void ElapsedTimeLeavesThePauseOutAndToggleFiresOncePerDuration()
	{
		Load("Main Menu");
		Timer timer = new GameObject("Timer").AddComponent<Timer>();
		timer.StartTimer();
		Engine.Run(1);
		// One second runs, two are paused and one more runs, so the elapsed time is 2.
		timer.pause();
		Engine.Run(2);
		timer.resume();
		Engine.Run(1);
		Assert.Equal(2f, timer.GetElapsedSeconds(), 2);

		timer.SetTimeDuration(1);
		timer.Stop();
		timer.StartTimer();
		int fired = 0;
		for(int frame = 0; frame < 100; frame++)
		{
			Engine.Frame();
			if(timer.Toggle())
				fired++;
		}
		Assert.Equal(3, fired);
	}

	[Fact]
	public void PositionsFor800x480ScaleToTheScreen()
	{
		// Positions are given for 800×480, so doubling the screen size doubles them; the size is
		// set back afterwards for the other tests.
		Screen.SetResolution(1600, 960, true);
		Assert.Equal(800f, Utils.getX(400));
		Assert.Equal(480f, Utils.getY(240));
		Screen.SetResolution(800, 480, true);
	}
}

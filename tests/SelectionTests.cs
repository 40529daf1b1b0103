/*
 * Each test loads the Horse Selection scene and, through taps and test purchases, checks which
 * horse name, texture, lock banner and Buy button show, what prefs are saved and which scene loads
 * next.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
	[Fact]
	public void RightFromAjaxShowsBlackwindLockedAndLeftWrapsToSwift()
	{
		Load("Horse Selection");
		Play("tap Right");
		Assert.True(Shown("BlackwindName"));
		Assert.False(Shown("AjaxName"));
		Assert.Equal("Horse_color_Black_Tobiano_pinto", Find("Selection/Horse").renderer.material.mainTexture.name);
		Assert.True(Shown("LockedBanner"));
		Assert.True(Shown("Buy"));
		// Left twice from Blackwind goes back past Ajax and wraps around to Swift.
		Play("tap Left", "tap Left");
		Assert.True(Shown("SwiftName"));
		Assert.Equal("Horse_BAKED_Black 1", Find("Selection/Horse").renderer.material.mainTexture.name);
	}

	[Fact]
	public void BlackwindIsBoughtWithCashAndRuns()
	{
		// Blackwind costs 20000 here: 25000 leaves 5000, and 19999 in the next test buys nothing.
		PlayerPrefs.SetInt("UserCash", 25000);
		Load("Horse Selection");
		Play("tap Right", "tap Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("Horse2"));
		Assert.Equal("5000", Text("UserCash"));
		Assert.False(Shown("LockedBanner"));
		Assert.False(Shown("Buy"));
		Play("tap Next", "wait 0.1");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.Equal("Horse_color_Black_Tobiano_pinto", Find("HorseModel").renderer.material.mainTexture.name);
	}

	[Fact]
	public void TooLittleCashBuysNothingAndBackGoesToTheMenu()
	{
		PlayerPrefs.SetInt("UserCash", 19999);
		Load("Horse Selection");
		Play("tap Right", "tap Buy", "tap Next", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("Horse2"));
		Assert.Equal("19999", Text("UserCash"));
		Assert.Equal("Horse Selection", Application.loadedLevelName);
		Play("tap Back", "wait 0.1");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockAllBoughtHereUnlocksEveryHorseAndIsRestoredOnOpening()
	{
		Load("Horse Selection");
		Play("wait 0.1");
		GoogleIAB.testPurchase(Package + "unlock_all");
		Assert.Equal(1, PlayerPrefs.GetInt("Horse4"));

		// The prefs are wiped, yet opening the scene writes Horse4 again from the earlier
		// purchase.
		PlayerPrefs.DeleteAll();
		Load("Horse Selection");
		Play("wait 0.1", "tap Left");
		Assert.Equal(1, PlayerPrefs.GetInt("Horse4"));
		Assert.True(Shown("SwiftName"));
		Assert.False(Shown("LockedBanner"));
	}
}

// Jobs 1-7 and 19: splash, menu, level list, the mission and its driving screen, money, loading, world scripts.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : GameTest
{
	/// <summary>
	/// The splash image is half faded both at 0.5 s and at 5.5 s, Logo follows by 7.5 s, fades its
	/// colour's red channel and hands over to the menu within 7 more seconds.
	/// </summary>
	[Fact]
	public void SplashFadesInThenOutThenLoadsTheNextScene()
	{
		Load("Splash");
		Do("wait 0.5");
		Assert.InRange(Find("image").GetComponent<Image>().color.a, 0.1f, 0.9f);
		Do("wait 5");
		Assert.Equal("Splash", Scene);
		Assert.InRange(Find("image").GetComponent<Image>().color.a, 0.1f, 0.9f);
		Do("wait 2");
		Assert.Equal("Logo", Scene);
		Do("wait 0.5");
		Assert.InRange(Find("image").GetComponent<Image>().color.r, 0.1f, 0.9f);
		Do("wait 7");
		Assert.Equal(Constants.MENU_SCENE, Scene);
	}

	[Fact]
	public void MenuButtonsOpenLinksPanelsAndScenes()
	{
		Load("Menu");
		Assert.Equal(2, PlayerPrefs.GetInt("VersionCode"));
		// Each link shows up in the captured log as OpenURL followed by its address, and the
		// more-games button as an ads line.
		Do("OnBtnRate", "OnBtnVk", "OnBtnFb", "OnBtnMore", "OnBtnExit");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.cars", Log);
		Assert.Contains("OpenURL https://vk.com/example", Log);
		Assert.Contains("OpenURL https://facebook.com/example", Log);
		Assert.Contains("Ads: more games", Log);
		Assert.True(Shown("exitPanel"));
		Do("OnBtnExitOk");
		// The exit confirmation quits, seen through Application.hasQuit; the garage button first
		// swaps the menu panel for the loading label and changes scene only on the next frame.
		Assert.True(Application.hasQuit);
		MainScript<MainMenuController>().OnBtnGarage();
		Assert.True(Shown("loadingLbl"));
		Assert.False(Shown("menuPanel"));
		Game.Frame();
		Assert.Equal("Garage", Scene);
		Load("Menu");
		Do("OnBtnPlay");
		Assert.Equal("Levels", Scene);
		Load("Menu");
		Do("OnBtnFreeRide");
		Assert.Equal("FreeRide", Scene);
	}

	[Fact]
	public void MenuFollowsTheMarketAndOnlyLogsEmptyLinks()
	{
		Load("Menu");
		// Outside Google Play the rate and our-games buttons are hidden; the market is put back in
		// finally because AdsManager.Instance keeps its value across scene loads.
		AdsManager.Instance.market = AdsManager.Market.OTHER;
		try
		{
			Load("Menu");
			Assert.False(Shown("btnRate"));
			Assert.False(Shown("btnTryOurGames"));
		}
		finally
		{
			AdsManager.Instance.market = AdsManager.Market.GOOGLE_PLAY;
		}
		MainMenuController menu = MainScript<MainMenuController>();
		(menu.bundleIdentifier, menu.vkLink) = ("", "");
		Do("OnBtnRate", "OnBtnVk");
		Assert.Contains("Google Play Game Link not defined", Log);
		Assert.Contains("Social Group Link not defined", Log);
		Assert.DoesNotContain("OpenURL", Log);
	}

	[Fact]
	public void LevelButtonOpensOnceItsOpeningLevelIsCompleteAndLoadsItsLevel()
	{
		Load("Levels");
		// Level2 stays locked until PlayerPrefs holds Level1Complete 1, and a press on it while
		// locked leaves the Levels scene in place.
		Assert.False(Find("Level2").GetComponent<Button>().interactable);
		Assert.True(Shown("Lock"));
		Do("Level2.OnBtnLevel");
		Assert.Equal("Levels", Scene);
		// A level button shows the load panel first and changes scene on the next frame.
		Find("Level1").GetComponent<Level>().OnBtnLevel();
		Assert.True(Shown("loadPanel"));
		Assert.False(Shown("selectPanel"));
		Game.Frame();
		Assert.Equal("Level1", Scene);
		PlayerPrefs.SetInt("Level1Complete", 1);
		Load("Levels");
		Assert.True(Find("Level2").GetComponent<Button>().interactable);
		Assert.False(Shown("Lock"));
		Do("Level2.OnBtnLevel");
		Assert.Equal("Level2", Scene);
	}

	[Fact]
	public void LevelIndexPastTheEndFallsBackToTheFirstAndEscapeGoesBack()
	{
		Load("Levels");
		// An index past the level list, here 5, falls back to Level1.
		Do("OnBtnLevelPressed 5");
		Assert.Equal("Level1", Scene);
		Load("Levels");
		Do("key Escape");
		Assert.Equal(Constants.MENU_SCENE, Scene);
	}

	[Fact]
	public void MissionWonAtTheFinishPaysTheRewardAndOpensTheNextLevel()
	{
		// SelectedCarIndex 1 spawns car1 at (0, 0, 10) and leaves car0 inactive.
		PlayerPrefs.SetInt("SelectedCarIndex", 1);
		Load("Level1");
		Assert.False(Find("car0").activeSelf);
		Assert.Equal(new Vector3(0, 0, 10), Find("car1").transform.position);
		Assert.True(Shown("briefing"));
		// Starting the mission hides the briefing, starts the countdown and points the navigator
		// at the finish.
		Do("finish.OnBtnStartMission", "wait 1");
		Assert.False(Shown("briefing"));
		Assert.Equal("0:58", Text("timer"));
		Assert.Same(Find("finish"), Find("navigator").GetComponent<Navigator>().target);
		// Reaching the finish in time wins: 500 is added to $0 and saved, Level2 opens, and the
		// balance survives a reload.
		Do("enter finish");
		Assert.True(Shown("winGui"));
		Assert.Equal("+500", Text("rewardAmount"));
		Assert.Equal("$500", Text("money"));
		Load("Levels");
		Assert.True(Find("Level2").GetComponent<Button>().interactable);
		Load("Level1");
		Assert.Equal("$500", Text("money"));
	}

	[Fact]
	public void MissionIsLostWhenTheTimeRunsOutAndTheFinishPaysNothingOutsideIt()
	{
		Load("Level1");
		// The finish does nothing before the mission starts; after 60 s the timer stops at 0:00,
		// the lose screen shows, and the finish still pays nothing, leaving saved money at 0.
		Do("enter finish");
		Assert.False(Shown("winGui"));
		Do("finish.OnBtnStartMission", "wait 60");
		Assert.True(Shown("loseGui"));
		Assert.Equal("0:00", Text("timer"));
		Do("enter finish");
		Assert.False(Shown("winGui"));
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void TamperedBalanceReadsZero()
	{
		// A bare "money" value of 999 set outside the game reads as $0, so the shown balance does
		// not come from that key alone.
		PlayerPrefs.SetInt("money", 999);
		Load("Level1");
		Assert.Equal("$0", Text("money"));
	}

	[Fact]
	public void DrivingScreenShowsSpeedResetsTheCarAndSwitchesDamage()
	{
		Load("Level1");
		// drive 10 shows 36, matching 10 × 3.6, a metres-per-second to kilometres-per-hour
		// conversion; the reset button shows only once the car stops.
		Do("drive 10", "wait 0.2");
		Assert.Equal("36", Text("speed"));
		Assert.False(Shown("resetBtn"));
		Do("drive 0", "wait 0.2");
		Assert.True(Shown("resetBtn"));
		AssertResetRightsTheCar("ResetCar");
		// Damage swaps which of the two part groups is shown.
		Do("SetCarDamage true");
		Assert.True(Shown("damageParts"));
		Assert.False(Shown("wholeParts"));
		Do("SetCarDamage false");
		Assert.False(Shown("damageParts"));
		Assert.True(Shown("wholeParts"));
	}

	[Fact]
	public void PauseWaitsForOpenPanelsAndTheScreenButtonsWork()
	{
		Load("Level1");
		// Escape is ignored while the briefing is open; after the start it toggles the pause GUI
		// and Time.timeScale between FREEZE_TIME and 1.
		Do("key Escape");
		Assert.False(Shown("pauseGUI"));
		Do("finish.OnBtnStartMission", "key Escape");
		Assert.True(Shown("pauseGUI"));
		Assert.False(Shown("btnPause"));
		Assert.Equal(Constants.FREEZE_TIME, Time.timeScale);
		Do("key Escape");
		Assert.False(Shown("pauseGUI"));
		Assert.Equal(1, Time.timeScale);
		Do("SetControlType 1");
		Assert.True(Shown("controlGUI2"));
		Assert.False(Shown("selectControl"));
		// Control type -1 returns to the selector and hides the chosen panel.
		Do("SetControlType -1");
		Assert.True(Shown("selectControl"));
		Assert.False(Shown("controlGUI2"));
		Do("ShowCarButtons false");
		Assert.False(Shown("panelCarButtons"));
		AssertRestartAndMenu("loading", "2.1");
	}

	[Fact]
	public void MessagesRiseOrGrowThenFadeAndGo()
	{
		Load("Level1");
		// Half a second in, the floating message has risen past y 40 and faded below alpha 0.6,
		// and the expanding one has grown past scale 40; 2 s later both clones are gone and Find
		// gives null.
		Do("ShowFloatingMessage hi", "ShowExpandingMessage wow", "wait 0.5");
		GameObject floating = Find("floatingMessages(Clone)"), expanding = Find("expandingMessages(Clone)");
		Assert.Equal("hi", floating.GetComponent<Text>().text);
		Assert.True(floating.transform.localPosition.y > 40);
		Assert.True(floating.GetComponent<Text>().color.a < 0.6f);
		Assert.Equal("wow", expanding.GetComponent<Text>().text);
		Assert.True(expanding.transform.localScale.x > 40);
		Do("wait 2");
		Assert.Null(Find("floatingMessages(Clone)"));
		Assert.Null(Find("expandingMessages(Clone)"));
	}

	[Fact]
	public void LoaderLoadsAfterItsDelayOrWhenTheAdIsDoneOrAfterHalfAMinute()
	{
		// The loader waits 2 s: still loading at 1.9 s, Level1 by 2.1 s; waiting for an ad holds
		// it until 30 s, an ad that is done loads at once, and Constants.LOAD_SCENE loads the
		// scene saved under SCENE_TO_LOAD_PREF after about 1 s.
		Load("loading");
		Do("wait 1.9");
		Assert.Equal("loading", Scene);
		Do("wait 0.2");
		Assert.Equal("Level1", Scene);
		Load("loading");
		Do("LevelLoader.WaitAds true", "wait 29");
		Assert.Equal("loading", Scene);
		Do("wait 1.1");
		Assert.Equal("Level1", Scene);
		Load("loading");
		Do("LevelLoader.WaitAds false");
		Assert.Equal("Level1", Scene);
		PlayerPrefs.SetString(Constants.SCENE_TO_LOAD_PREF, "Level2");
		Load(Constants.LOAD_SCENE);
		Do("wait 1.1");
		Assert.Equal("Level2", Scene);
	}

	[Fact]
	public void WorldObjectsSpinScrollWhileSeenAndSwitchOnEntering()
	{
		Load("Level1");
		Do("wait 1");
		// The coin spins past 40 degrees in a second, and a speed of 0 switches its Rotate script
		// off within 0.1 s.
		Assert.True(Find("coin").transform.eulerAngles.y > 40);
		Rotate rotate = Find("coin").GetComponent<Rotate>();
		rotate.rotateSpeed = 0;
		Do("wait 0.1");
		Assert.False(rotate.enabled);
		Material arrow = Find("arrow").GetComponent<Renderer>().material;
		// The arrow's texture scrolls toward negative y only while seen: OnBecameInvisible freezes
		// the offset and OnBecameVisible sets it moving again.
		Assert.True(arrow.mainTextureOffset.y < 0);
		Do("arrow.OnBecameInvisible");
		Vector2 held = arrow.mainTextureOffset;
		Do("wait 0.5");
		Assert.Equal(held, arrow.mainTextureOffset);
		Do("arrow.OnBecameVisible", "wait 0.1");
		Assert.NotEqual(held, arrow.mainTextureOffset);
		// Entering the trigger switches the bonus object on.
		Do("enter trigger");
		Assert.True(Shown("bonus"));
	}
}

// Jobs 6 and 13-18: money's flash, browsing and buying cars, free coins, colours, tuning, the orbit camera.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
	/// <summary>
	/// Next from car1 comes back to car0 and Prev from car0 goes to car1, so browsing wraps at both
	/// ends.
	/// </summary>
	[Fact]
	public void GarageBrowsesCarsInALoopShowingLockedOwnedAndSelected()
	{
		Load("Garage");
		Assert.True(Shown("car0"));
		// The owned, selected car0 shows only the selected label; a car not yet bought shows its
		// price, the buy button and a lock instead.
		Assert.True(Shown("selectLbl"));
		Assert.False(Shown("selectBtn") || Shown("buyBtn"));
		Do("OnBtnNext");
		Assert.False(Shown("car0"));
		Assert.Equal("price : 1000", Text("priceLbl"));
		Assert.True(Shown("car1") && Shown("buyBtn") && Shown("lockIcon"));
		Assert.False(Shown("selectBtn") || Shown("selectLbl"));
		Do("OnBtnNext");
		Assert.True(Shown("car0"));
		Do("OnBtnPrev");
		Assert.True(Shown("car1"));
		Do("OnBtnExit");
		Assert.Equal(Constants.MENU_SCENE, Scene);
		// Escape in the garage leaves for the menu just as the exit button does.
		Load("Garage");
		Do("key Escape");
		Assert.Equal(Constants.MENU_SCENE, Scene);
	}

	[Fact]
	public void BuyingACarTakesItsPriceForGoodAndTheMissionUsesTheSelectedOne()
	{
		Load("Garage");
		// From the starting $0 the 1000 car can't be bought; two free-coin rewards make $2000, and
		// buying leaves $1000.
		Do("OnBtnNext", "OnBtnBuy");
		Assert.True(Shown("dialogNoMoney"));
		Assert.False(Shown("dialogBuying"));
		MainScript<GarageController>().FreeCoinsReward();
		MainScript<GarageController>().FreeCoinsReward();
		Do("OnBtnBuy");
		Assert.True(Shown("dialogBuying"));
		// PlayerBuyCar is the confirm step of the buying dialog; afterwards the car counts as
		// owned, so select replaces buy and the lock goes.
		Do("PlayerBuyCar");
		Assert.Equal("$1000", Text("moneyTxt"));
		Assert.True(Shown("selectBtn"));
		Assert.False(Shown("lockIcon") || Shown("buyBtn"));
		Do("OnBtnSelect");
		Assert.True(Shown("selectLbl"));
		Assert.False(Shown("selectBtn"));
		// Reloading the garage and then Level1 shows the purchase, the selection and the balance
		// are saved, and the mission spawns car1 while car0 stays inactive.
		Load("Garage");
		Assert.True(Shown("car1") && Shown("selectLbl"));
		Assert.Equal("$1000", Text("moneyTxt"));
		Load("Level1");
		Assert.True(Shown("car1"));
		Assert.False(Find("car0").activeSelf);
	}

	[Fact]
	public void FreeCoinsDialogAsksForAVideoAndTheRewardAddsAThousand()
	{
		Load("Garage");
		Do("OnBtnFreeCoins");
		Assert.True(Shown("dialogFreeCoins"));
		// Here the video request ends in the no-connection dialog after 0.1 s.
		Do("OnBtnShowRewardedVideo", "wait 0.1");
		Assert.True(Shown("dialogNoConnection"));
		// Sent as a named command, FreeCoinsReward leaves the balance at $0; only the direct call
		// on the main script adds the 1000.
		Do("FreeCoinsReward");
		Assert.Equal("$0", Text("moneyTxt"));
		MainScript<GarageController>().FreeCoinsReward();
		Assert.Equal("$1000", Text("moneyTxt"));
	}

	[Fact]
	public void MoneyTextFlashesAndReturnsToItsOwnColourWhenChangesOverlap()
	{
		// The same check runs on the garage's moneyTxt and on Level1's money text, both driven by
		// the scene's PlayerMoney.
		foreach ((string scene, string text) in new[] { ("Garage", "moneyTxt"), ("Level1", "money") })
		{
			Load(scene);
			Text money = Find(text).GetComponent<Text>();
			Color own = money.color;
			MainScript<PlayerMoney>().AddMoney(5, false);
			Do("wait 0.5");
			// The second change lands 0.5 s into the first flash; 1.1 s later the text must be
			// back to the colour read before any change, not to the flash colour the second flash
			// began from.
			MainScript<PlayerMoney>().AddMoney(5, false);
			Assert.NotEqual(own, money.color);
			Do("wait 1.1");
			Assert.Equal(own, money.color);
		}
	}

	[Fact]
	public void ColoursPaintTheCarForGoodAndLockedOnesOpenByVideoOrTime()
	{
		Load("Garage");
		Material body = Find("body").GetComponent<Renderer>().material;
		Color red = new Color(1, 0, 0, 1);
		// Colour 1 is free and paints red at once; colour 2 needs a video and leaves the paint as
		// it was until OpenedRewardColor paints it blue; colour 3 waits on a timer until
		// OpenedTimeColor gives yellow.
		Do("SetColor 1");
		Assert.Equal(red, body.color);
		Do("SetColor 2");
		Assert.True(Shown("dialogShowVideo"));
		Assert.Equal(red, body.color);
		MainScript<GarageController>().OpenedRewardColor();
		Assert.Equal(new Color(0, 0, 1, 1), body.color);
		Do("SetColor 3");
		Assert.True(Shown("dialogTimeRemain"));
		Do("OpenedTimeColor");
		Assert.False(Shown("dialogTimeRemain"));
		Assert.Equal(Color.yellow, body.color);
		// The last colour is saved, so Level1's car body comes up yellow, and in the Paint scene
		// colour 1 is red as well.
		Load("Level1");
		Assert.Equal(Color.yellow, Find("body").GetComponent<Renderer>().material.color);
		Load("Paint");
		Do("SetColor 1");
		Assert.Equal(red, Find("body").GetComponent<Renderer>().material.color);
		Do("OnBtnExit");
		Assert.Equal(Constants.MENU_SCENE, Scene);
	}

	[Fact]
	public void TuningPartsAreBoughtInOrderUntilAllAreInstalled()
	{
		Load("Garage");
		// Parts cost 300 and then 600: from $1000 the first leaves $700, and after the second
		// every part here is installed.
		Assert.Equal("price : 300", Text("partPriceLbl"));
		Do("OnBtnBuyPart");
		Assert.True(Shown("dialogNoMoney"));
		MainScript<GarageController>().FreeCoinsReward();
		Do("OnBtnBuyPart");
		Assert.True(Shown("dialogBuyingPart"));
		Do("PlayerBuyPart");
		Assert.Equal("$700", Text("moneyTxt"));
		Assert.Equal("price : 600", Text("partPriceLbl"));
		Do("PlayerBuyPart");
		Assert.True(Shown("partInstalledLbl"));
		Assert.False(Shown("partBuyBtn") || Shown("partPriceLbl"));
		// The installed state survives a reload.
		Load("Garage");
		Assert.True(Shown("partInstalledLbl"));
	}

	[Fact]
	public void OrbitCameraTurnsByItselfFollowsTouchesWithinItsLimits()
	{
		Load("Garage");
		Transform camera = Find("camera").transform;
		MouseOrbitImproved orbit = camera.GetComponent<MouseOrbitImproved>();
		// Left alone the camera turns by itself, so its yaw changes within 0.1 s.
		float yaw = camera.eulerAngles.y;
		Do("wait 0.1");
		Assert.NotEqual(yaw, camera.eulerAngles.y);
		// Vertical drags clamp the pitch: a drag of -100 pins it at 80 degrees and one of +100 at
		// 10.
		Do("drag 0 -100");
		Assert.Equal(80, camera.eulerAngles.x, 2);
		Do("drag 0 100");
		Assert.Equal(10, camera.eulerAngles.x, 2);
		// A touch drag pauses the turning: the yaw holds for a second, and turning resumes after
		// five more seconds.
		Do("drag 10 0");
		yaw = camera.eulerAngles.y;
		Do("wait 1");
		Assert.Equal(yaw, camera.eulerAngles.y, 2);
		// A pinch of 10 reaches maxDistance, three of -10 reach minDistance, and the camera then
		// really sits that far from its target.
		Do("pinch 10");
		Assert.Equal(orbit.maxDistance, orbit.distance);
		Do("pinch -10", "pinch -10", "pinch -10");
		Assert.Equal(orbit.minDistance, orbit.distance);
		Assert.Equal(orbit.minDistance, (camera.position - orbit.target.position).magnitude, 3);
		Do("wait 5");
		yaw = camera.eulerAngles.y;
		Do("wait 0.1");
		Assert.NotEqual(yaw, camera.eulerAngles.y);
	}
}

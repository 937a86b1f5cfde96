// Jobs 8-12: the GameController2 screen, free ride, lights, fuel and the gas station.
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FreeRideTests : GameTest
{
	/// <summary>
	/// Level2 leaves pause by a second SetPause rather than a continue button; its reset button
	/// shows while the car stands and hides once it drives at 5.
	/// </summary>
	[Fact]
	public void Level2PausesShowsItsPanelsAndRestartsThroughPreview()
	{
		Load("Level2");
		Do("key Escape");
		Assert.True(Shown("pauseGui"));
		Assert.False(Shown("btnPause"));
		Assert.Equal(Constants.FREEZE_TIME, Time.timeScale);
		Do("SetPause", "wait 0.2");
		Assert.False(Shown("pauseGui"));
		Assert.True(Shown("resetBtn"));
		Do("drive 5", "wait 0.2");
		Assert.False(Shown("resetBtn"));
		AssertResetRightsTheCar("ResetCar");
		Do("SetCamera 0");
		Assert.True(Shown("saloon"));
		Assert.True(Shown("dashboard"));
		Do("SetCamera 1");
		Assert.False(Shown("saloon"));
		Do("SetCarDamage true");
		Assert.True(Shown("damageParts"));
		// Choosing type 1 and then type 2 leaves only controlGUI3 shown, so each choice replaces
		// the last, and the selector closes after a choice.
		Do("SetControlType 1", "SetControlType 2", "SetTransmission true");
		Assert.False(Shown("controlGUI2"));
		Assert.True(Shown("controlGUI3"));
		Assert.False(Shown("selectControl"));
		Assert.True(Shown("transmissionGui"));
		// Level2 restarts through Constants.LOAD_SCENE and is back after 1.1 s, unlike Level1,
		// which passes through "loading" and needs 2.1 s.
		AssertRestartAndMenu(Constants.LOAD_SCENE, "1.1");
	}

	[Fact]
	public void FreeRidePausesRestartsAndWorksItsCar()
	{
		Load("FreeRide");
		Do("key Escape");
		Assert.True(Shown("pauseGui"));
		// Free ride's continue button must put Time.timeScale back to exactly 1, not just clear
		// the pause panel.
		Do("OnBtnContinue");
		Assert.False(Shown("pauseGui"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("resetBtn"));
		Do("drive 5");
		Assert.False(Shown("resetBtn"));
		AssertResetRightsTheCar("OnBtnResetCar");
		Do("OnBtnChangeCam");
		Assert.Equal(1, Find("camera").GetComponent<VehicleCameraController>().cameraMode);
		Do("SetCarDamage false");
		// Turning damage off is seen only in the captured console output, where "meshes restored"
		// must appear.
		Assert.Contains("meshes restored", Log);
		Assert.True(Shown("selectControlGui"));
		// Free ride numbers its control panels from 0, so type 1 shows controlPanel1 and hides
		// controlPanel0.
		Do("SetControlType 1", "SetManualTransmission true");
		Assert.True(Shown("controlPanel1"));
		Assert.False(Shown("controlPanel0"));
		Assert.False(Shown("selectControlGui"));
		Assert.True(Shown("transmissionPanel"));
		AssertRestartAndMenu(Constants.LOAD_SCENE, "1.1");
	}

	[Fact]
	public void LightButtonsSwitchTheLampsAndColourAtMostOneButton()
	{
		Load("FreeRide");
		Image left = Find("leftLightBtn").GetComponent<Image>(), right = Find("rightLightBtn").GetComponent<Image>();
		Image hazard = Find("emergencyBtn").GetComponent<Image>();
		Do("OnBtnLeftLight");
		Assert.True(Shown("leftLight"));
		Assert.False(Shown("rightLight"));
		Assert.Equal(Color.green, left.color);
		Do("OnBtnRightLight");
		Assert.False(Shown("leftLight"));
		Assert.True(Shown("rightLight"));
		Assert.Equal((Color.white, Color.green), (left.color, right.color));
		Do("OnBtnEmergency");
		Assert.True(Shown("leftLight") && Shown("rightLight"));
		Assert.Equal((Color.white, Color.white, Color.yellow), (left.color, right.color, hazard.color));
		// The lamp object blinks, so its active state read before a 0.52 s wait must differ after
		// it.
		bool lit = Find("leftLamp").activeSelf;
		Do("wait 0.52");
		Assert.NotEqual(lit, Find("leftLamp").activeSelf);
		Do("OnBtnEmergency");
		Assert.False(Shown("leftLight") || Shown("rightLight"));
		Assert.Equal(Color.white, hazard.color);
	}

	[Fact]
	public void FuelBurnsIsSavedAndTurnsLowAndPulsingBelowTheThreshold()
	{
		Load("FreeRide");
		Image level = Find("gasLevel").GetComponent<Image>();
		// At the starting fuel level the can dialog stays closed; the same call with a low tank
		// later opens it.
		Do("RefuelWithCans");
		Assert.False(Shown("refuelWithCansDialog"));
		Vector3 scale = level.rectTransform.localScale;
		// The level's scale is its pulse, not its fill: above the threshold it stays put and
		// white, while the value saved under "gasoline" has already dropped to 20.5, checked to
		// one decimal.
		Do("wait 30.5");
		Assert.Equal(scale, level.rectTransform.localScale);
		Assert.Equal(Color.white, level.color);
		Assert.Equal(20.5f, PlayerPrefs.GetFloat("gasoline"), 1);
		// 10.5 s more crosses the low mark: the level turns pure red, gasIndicator's x scale reads
		// 0.2 to two decimals, and the level's scale now changes within 0.3 s.
		Do("wait 10.5");
		Assert.Equal(new Color(1, 0, 0, 1), level.color);
		Assert.Equal(0.2f, Find("gasIndicator").transform.localScale.x, 2);
		scale = level.rectTransform.localScale;
		Do("wait 0.3");
		Assert.NotEqual(scale, level.rectTransform.localScale);
		Do("RefuelWithCans");
		Assert.True(Shown("refuelWithCansDialog"));
		// BuyGasoline on car0 fills the tank to 100, and 0.1 s later the low colour is gone.
		Do("car0.BuyGasoline", "wait 0.1");
		Assert.Equal(Color.white, level.color);
		Assert.Equal(100, PlayerPrefs.GetFloat("gasoline"));
	}

	[Fact]
	public void EmptyTankStopsTheCarAndRefuelsByVideoOrReward()
	{
		// A tank of 0.01 runs dry within half a second, so the help panel and FuelEnded are set by
		// then.
		PlayerPrefs.SetFloat("gasoline", 0.01f);
		Load("FreeRide");
		Do("wait 0.5");
		Assert.True(Shown("helpWhenFuelEnded"));
		Assert.True(Find("car0").GetComponent<VehicleStandardInput>().FuelEnded);
		Do("OnBtnRefuel", "wait 0.1");
		// Here the video request ends in the no-connection dialog, so the reward is granted by
		// calling FuelReward directly.
		Assert.True(Shown("noConnectionDialog"));
		Gasoline gasoline = Find("car0").GetComponent<Gasoline>();
		gasoline.FuelReward();
		Assert.Equal(20, gasoline.gasoline);
		Assert.False(Find("car0").GetComponent<VehicleStandardInput>().FuelEnded);
		Assert.False(Shown("helpWhenFuelEnded"));
		// The reward adds 20 but stops at 100: from 0 it gives 20, from 90 it gives 100, not 110.
		gasoline.gasoline = 90;
		gasoline.FuelReward();
		Assert.Equal(100, gasoline.gasoline);
	}

	[Fact]
	public void StationFillsTheTankThenClosesForHalfAMinute()
	{
		// From 90, one second at the pump reads between 94 and 96, which fits about 5 a second,
		// and by 2.2 s the tank is full and saved.
		PlayerPrefs.SetFloat("gasoline", 90);
		Load("FreeRide");
		Do("enter station");
		Assert.True(Shown("place"));
		Do("enter place", "wait 1");
		Assert.InRange(Find("car0").GetComponent<Gasoline>().gasoline, 94, 96);
		Do("wait 1.2");
		Assert.Equal(100, PlayerPrefs.GetFloat("gasoline"));
		// Once the tank is full the pump place hides, and it shows again only after a further 30
		// s.
		Assert.False(Shown("place"));
		Do("wait 30");
		Assert.True(Shown("place"));
	}
}

// Tests of the game's jobs, through the example's scenes and the real scripts.
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	public GameTests ()
	{
		// xUnit makes a new instance for each test, so this runs before every one: empty prefs,
		// ads filling again, and a fresh start that leaves the garage loaded; statics not reset
		// here, such as RCC_Settings.Instance, keep what earlier tests left unless the scripts set
		// them.
		PlayerPrefs.DeleteAll ();
		InterstitialAd.noFill = false;
		Game.start ();
	}

	static void press (params string[] lines)
	{
		// Each line gets Game.press's three frames before the next.
		foreach (string line in lines)
			Game.press (line);
	}

	static T component<T> (string name) where T : class
	{
		// Takes the first object of that name; a missing one throws NullReferenceException.
		return Game.find (name).GetComponent<T> ();
	}

	static RCC_CarControllerV3 stock ()
	{
		// The prefab keeps the stock figures, the base that updateCar scales.
		return (Resources.Load ("CARS/AE86") as GameObject).GetComponent<RCC_CarControllerV3> ();
	}

	[Fact]
	public void startReachesGarageWithFirstRunSave ()
	{
		// On a first run only AE86 is owned, and it alone has TURBOMAX 0.
		Assert.Equal ("Garage_scene", Engine.sceneName);
		foreach (string car in new[]{ "AE86", "RX7", "FRS", "GT86", "R34" })
		{
			Assert.Equal (car == "AE86", PlayerValues.isCarBought (car));
			Assert.Equal (car == "AE86" ? 0 : 1, PlayerValues.elementInDataSet (car, "TURBOMAX"));
		}
		Assert.Equal ("AE86", PlayerValues.getValue ("CURRENTCAR"));
		Assert.Equal (10000, PlayerValues.playerMoney ());
		Assert.Equal (1, PlayerPrefs.GetInt ("MULT"));
		Assert.True (RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False (RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.True (RCC_Settings.Instance.useAutomaticGear);

		// One engine stage costs 1000, and a race and the return keep both the money and the
		// fitted stage.
		press ("Parts open", "ENGINE upStage", "ENGINE buyUpgrade", "Parts close", "Tracks open", "Tracks runWithNoX", "SpawnPoint ToMenu");
		Assert.Equal ("Garage_scene", Engine.sceneName);
		Assert.Equal (9000, PlayerValues.playerMoney ());
		Assert.Equal (1, PlayerValues.elementInDataSet ("AE86", "ENGINE"));
	}

	[Fact]
	public void garageShowsCurrentCarWithItsUpgrades ()
	{
		RCC_CarControllerV3 car = PlayerValues.currentCarObject.GetComponent<RCC_CarControllerV3> ();
		Assert.Equal ("AE86(Clone)", car.name);
		Assert.Equal (stock ().engineTorque, car.engineTorque);
		Assert.Equal (stock ().mass, car.mass);
		// 100 and 11 are the first-run tuning values, copied onto the car unscaled.
		Assert.Equal (100, car.turboPsi);
		Assert.Equal (11, car.rearCamber);

		press ("Parts open", "ENGINE upStage", "ENGINE buyUpgrade");
		// Stage 1 must give exactly stock × 1.1, the factor Cars.updateCar computes.
		Assert.Equal (stock ().engineTorque * 1.1f, car.engineTorque);
		press ("Parts close", "Tuning open", "TURBOPSI = 120.6");
		// 120.6 is expected to be saved and fitted as 121.
		Assert.Equal (121, car.turboPsi);
	}

	[Fact]
	public void optionChoiceIsSavedAndHighlighted ()
	{
		press ("Options open", "Options useSteeringWheel", "Options useManual", "Options setLow");
		Options options = component<Options> ("Options");
		// The test expects 2 and 1 as the saved codes for the steering wheel and the manual
		// gearbox; each chosen image takes the selected colour and its rivals the open one.
		Assert.Equal (2, PlayerPrefs.GetInt ("controls"));
		Assert.Equal (1, PlayerPrefs.GetInt ("gearbox"));
		Assert.True (RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.False (RCC_Settings.Instance.useAutomaticGear);
		Assert.Equal (options.selected, options.STR.color);
		Assert.Equal (options.open, options.AC.color);
		Assert.Equal (options.selected, options.MN.color);
		Assert.Equal (options.selected, options.LOW.color);
		Assert.Equal (options.open, options.HI.color);
	}

	[Fact]
	public void cheatSequencePaysOnce ()
	{
		// Seven presses in this order pay 100000 once and show CheatText; further presses neither
		// pay again nor keep it shown.
		press ("Options open", "Options useAccelerometer", "Options useAutomatic", "Options useButtons", "Options useSteeringWheel", "Options useManual", "Options useButtons", "Options useAccelerometer");
		Assert.Equal (110000, PlayerValues.playerMoney ());
		Assert.True (Game.find ("CheatText").activeSelf);
		press ("Options setHi", "Options useButtons");
		Assert.Equal (110000, PlayerValues.playerMoney ());
		Assert.False (Game.find ("CheatText").activeSelf);
	}

	[Fact]
	public void wrongOrSplitSequencePaysNothing ()
	{
		// This run ends on the wrong control; the next restarts correctly but closes and reopens
		// the panel midway, so neither may pay.
		press ("Options open", "Options useAccelerometer", "Options useAutomatic", "Options useButtons", "Options useSteeringWheel", "Options useManual", "Options useButtons", "Options useButtons");
		press ("Options useAccelerometer", "Options useAutomatic", "Options useButtons", "Options close", "Options open", "Options useSteeringWheel", "Options useManual", "Options useButtons", "Options useAccelerometer");
		Assert.Equal (10000, PlayerValues.playerMoney ());
	}

	[Fact]
	public void previewPastTheMoneyShowsCantBuyPrice ()
	{
		// Three previews reach a stage priced 12000, above the 10000 first-run money, so only the
		// CantBuy price shows while the save stays at stage 0; find gives ENGINE's Stage text, the
		// first made.
		press ("Parts open", "ENGINE upStage", "ENGINE upStage", "ENGINE upStage");
		Assert.Contains ("Parts/ENGINE/CantBuy/Price: 12000", Game.show ());
		Assert.DoesNotContain ("Parts/ENGINE/Buy/Price", Game.show ());
		Assert.Equal ("PRO", component<Text> ("Stage").text);
		Assert.Equal (0, PlayerValues.elementInDataSet ("AE86", "ENGINE"));
	}

	[Fact]
	public void buySpendsAndFitsThenSteppingRefitsFree ()
	{
		press ("Parts open", "ENGINE upStage", "ENGINE buyUpgrade");
		Assert.Contains ("Parts/Money: 9000", Game.show ());
		Assert.Equal (1, PlayerValues.elementInDataSet ("AE86", "ENGINEMAX"));
		Assert.Equal (1, PlayerValues.elementInDataSet ("AE86", "ENGINE"));

		// After the buy ENGINEMAX holds 1, so moving down and back up within owned stages refits
		// without charge.
		press ("ENGINE downStage");
		Assert.Equal (0, PlayerValues.elementInDataSet ("AE86", "ENGINE"));
		press ("ENGINE upStage");
		Assert.Equal (1, PlayerValues.elementInDataSet ("AE86", "ENGINE"));
		Assert.Equal (9000, PlayerValues.playerMoney ());
		Assert.Contains ("Parts/ENGINE/Stage: STREET", Game.show ());
	}

	[Fact]
	public void sliderShowsStoredValueAndSavesMovedOneRounded ()
	{
		press ("Tuning open");
		// 70 is the first-run brake bias; 55.7 is expected saved as 56.
		Assert.Equal (70, component<Slider> ("BRAKEBIAS").value);
		press ("BRAKEBIAS = 55.7");
		Assert.Equal (56, PlayerValues.elementInDataSet ("AE86", "BRAKEBIAS"));
	}

	[Fact]
	public void chosenTrackStartsAtPayoutOne ()
	{
		// track3 picks Green_Track, the third registered track name; runWithNoX keeps MULT at 1.
		press ("Tracks open", "Tracks track3", "Tracks runWithNoX");
		Assert.Equal ("Green_Track", Engine.sceneName);
		Assert.Equal (1, PlayerPrefs.GetInt ("MULT"));
	}

	[Fact]
	public void videoStartsTrackAtPayoutTwo ()
	{
		// With fill, the stub ad loads, opens and closes at once, so this path reaches the race
		// with MULT 2.
		press ("Tracks open", "Tracks track6", "MultVid PushMult");
		Assert.Equal ("tt", Engine.sceneName);
		Assert.Equal (2, PlayerPrefs.GetInt ("MULT"));
	}

	[Fact]
	public void unfilledVideoSaysSoOnceTimerRunsOut ()
	{
		InterstitialAd.noFill = true;
		press ("Tracks open", "MultVid PushMult");
		Assert.StartsWith ("Loading", component<Text> ("MultVid").text);
		// 1200 frames are 20 seconds at the stub's fixed frame time; the garage must stay loaded.
		press ("wait 1200");
		Assert.Equal ("Can't load video", component<Text> ("MultVid").text);
		Assert.Equal ("Garage_scene", Engine.sceneName);
	}

	[Fact]
	public void raceSpawnsCurrentCarUnderCameraAndReturnsToGarage ()
	{
		press ("Tracks open", "Tracks track5", "Tracks runWithNoX");
		Assert.Equal ("DriftTrack", Engine.sceneName);
		Assert.Equal ("AE86(Clone)", component<RCC_Camera> ("Camera").playerCar.name);
		press ("SpawnPoint ToMenu");
		Assert.Equal ("Garage_scene", Engine.sceneName);
	}

	[Fact]
	public void menuExitAdShowsWhenLoaded ()
	{
		press ("Tracks open", "Tracks runWithNoX");
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		// Output is captured to catch the log line of the ad's opening handler.
		Console.SetOut (output);
		press ("ToMenuAd OnMenuExit");
		Console.SetOut (console);
		Assert.Contains ("HandleInterstitialOpened", output.ToString ());
	}

	[Fact]
	public void testDriveStartsCityWithCarOnShow ()
	{
		press ("TestDriveButton PushMult");
		Assert.Equal ("City", Engine.sceneName);
		Assert.Equal ("AE86(Clone)", component<RCC_Camera> ("Camera").playerCar.name);
		Assert.Equal (0, PlayerPrefs.GetInt ("TestDrive"));
	}
}

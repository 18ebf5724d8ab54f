/*
 * Plays the Gameplay scene through the host's command strings and checks the results in
 * PlayerPrefs, UI text and visible objects after set amounts of simulated time. Most tests reach a
 * level through Play, which leaves the objective closed and the time scale back at 1. Timed checks
 * come in pairs, one just before a delay ends and one just after, so the exact delay is fixed.
 * Settings written to PlayerPrefs before a scene loads are what the scene reads at start.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// Looked up on every use, so after a restart it returns the new controller rather than the
	/// destroyed one.
	/// </summary>
	static GamePlayController Gp { get { return Find<GamePlayController>(); } }

	[Fact]
	public void LevelStartsWithTheSavedVehicleAtItsStartPoint()
	{
		// Skips the mode choice, so the level shown is from the career set; level index 3 is shown
		// to the player as "Career level 4".
		PlayerPrefs.SetInt("SelectedVehicleNum", 2);
		PlayerPrefs.SetInt("TotalGems", 7);
		Load("MainMenu");
		Do("LevelSelectionController LevelDidSelected 3", "LevelSelectionController NextButtonPressed");
		GameObject car = Gp.CurrentVehicle;
		Assert.Equal("Car2(Clone)", car.name);
		// The spawn point is the first child of the level's root object.
		Assert.Equal(Obj("CareerLevel3").transform.GetChild(0).position, car.transform.position);
		Assert.True(Shown("CareerLevel3") && !Shown("CareerLevel2") && !Shown("TimeLevel3"));
		Assert.Equal("3", Text("Chances"));
		Assert.Equal("7", Text("GemsCount"));
		// Both camera fields must point at the new car.
		Assert.Equal(car.transform, Obj("MainCamera").GetComponent<RCC_Camera>().playerCar);
		Assert.Equal(car.transform, Obj("MainCamera").GetComponent<RCC_Camera>()._playerCar);
		Assert.Contains(Obj("Water").GetComponent<LPWAsset.LowPolyWaterScript>().material, new[] { Gp.mat1, Gp.mat2, Gp.mat3, Gp.mat4 });
		Assert.False(Shown("Objective"));
		Do("wait 1.1");
		Assert.True(Shown("Objective"));
		Assert.Equal("Career level 4: drive to the finish", Text("ObjectiveText"));
		// The objective pauses the game by dropping the time scale near zero until Ok restores it
		// to 1.
		Assert.True(Time.timeScale < 0.001f);
		Do("GamePlayController Ok_ObjectiveClick");
		Assert.False(Shown("Objective"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EachModeShowsItsOwnObjects()
	{
		// Mode 0 shows none of the extra objects, mode 1 the timer, mode 2 fuel, and mode 3 the
		// headlights button.
		for (int mode = 0; mode < 4; mode++)
		{
			Play(mode, 0);
			Assert.Equal(mode == 1, Shown("Timer") && Shown("TimePickups"));
			Assert.Equal(mode == 2, Shown("Fuel") && Shown("FuelPickups"));
			Assert.Equal(mode == 3, Shown("HeadLightsButton"));
		}
		Play(1, 0);
		// The timer reads 3588 or 3589 seconds just after the objective is closed.
		Assert.InRange(Find<ModeSelection>().timer.CurrentTime, 3588, 3589);
		Play(2, 0);
		Do("wait 10");
		Assert.InRange(Find<ModeSelection>().Fuel.Fuel, 88f, 90f);
		// The fuel label shows the value cut to an integer, so 89.4 litres reads "89".
		Assert.Equal(((int)Find<ModeSelection>().Fuel.Fuel).ToString(), Text("Fuel"));
	}

	[Fact]
	public void CrashSpendsAChanceAndReplacesTheCarWhichBlinks()
	{
		Play(0, 1);
		GameObject old = Gp.CurrentVehicle;
		// A reset takes one chance (3 to 2) and turns on the grayscale and blur effects right
		// away.
		Do("GamePlayController ResetButtonPressed");
		Assert.Equal("2", Text("Chances"));
		Assert.True(Obj("MainCamera").GetComponent<Grayscale>().enabled && Obj("MainCamera").GetComponent<Blur>().enabled);
		// At 0.5 s the game-over overlay appears with its "Transition" trigger.
		Do("wait 0.5");
		Assert.True(Shown("GameOverEffect"));
		Assert.Equal("Transition", Obj("GameOverEffect").GetComponent<Animator>().trigger);
		// At 1.0 s the old car is destroyed, a new one stands at the level's spawn point, and the
		// effects are off.
		Do("wait 0.5");
		GameObject car = Gp.CurrentVehicle;
		Assert.True(old == null && car != null);
		Assert.Equal(Obj("CareerLevel1").transform.GetChild(0).position, car.transform.position);
		Assert.False(Obj("MainCamera").GetComponent<Grayscale>().enabled || Shown("GameOverEffect"));
		// At 1.3 s the new car is blinking, with child 1 off; the stored prefab in Vehicles[0]
		// stays untouched, so the blink acts only on the clone.
		Do("wait 0.3");
		Assert.False(car.transform.GetChild(1).gameObject.activeSelf);
		Assert.True(Gp.Vehicles[0].transform.GetChild(1).gameObject.activeSelf);
		Do("wait 3");
		Assert.True(car.transform.GetChild(0).gameObject.activeSelf && car.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(Gp.isGameOver);
	}

	[Fact]
	public void LastChanceFailsTheLevel()
	{
		Play(0, 0);
		// Each reset gets 4 s so its replacement finishes before the next; three resets use up all
		// three chances.
		for (int chance = 0; chance < 3; chance++) Do("GamePlayController ResetButtonPressed", "wait 4");
		Assert.Equal("0", Text("Chances"));
		Assert.False(Shown("LevelFailed"));
		// Running out of chances alone does not fail the level; GameOver has to be called.
		Do("GamePlayController GameOver");
		Assert.True(Shown("LevelFailed"));
		Assert.True(Time.timeScale < 0.001f);
	}

	[Fact]
	public void FinishParkingAndLastCheckPointCompleteTheLevel()
	{
		Play(0, 0);
		// Finishing awards 100 coins and unlocks level 2 (count 1 to 2); a second Finish in the
		// same run pays nothing.
		Do("enter Finish");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("100", Text("Prize"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedCMLevelsCount"));
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(1, Logged("asked for the game complete ad"));
		Do("enter Finish");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));

		// Parking starts the particles at once and shows the complete screen at 2.0 s, not yet at
		// 1.9 s.
		Do("GamePlayController RestartButtonPressed", "wait 1.1", "GamePlayController Ok_ObjectiveClick", "enter ParkingSpot");
		Assert.True(Shown("Particles") && !Shown("LevelComplete"));
		Do("wait 1.9");
		Assert.False(Shown("LevelComplete"));
		Do("wait 0.1");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));

		// The last checkpoint plays the crash-style transition, disables its own collider at 1.0
		// s, and shows the complete screen at 2.6 s.
		Do("GamePlayController RestartButtonPressed", "wait 1.1", "GamePlayController Ok_ObjectiveClick", "enter LastCheckPoint");
		Assert.True(Obj("MainCamera").GetComponent<Grayscale>().enabled);
		Do("wait 0.5");
		Assert.Equal("Transition", Obj("GameOverEffect").GetComponent<Animator>().trigger);
		Do("wait 0.5");
		Assert.False(Obj("LastCheckPoint").GetComponent<BoxCollider>().enabled);
		Assert.False(Shown("LevelComplete"));
		Do("wait 1.6");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void OnlyBeatingTheHighestUnlockedLevelOfTheModeUnlocksTheNext()
	{
		// With three levels unlocked the highest is index 2, so finishing index 1 leaves the count
		// at 3 and finishing index 2 raises it to 4.
		PlayerPrefs.SetInt("UnlockedCMLevelsCount", 3);
		Play(0, 1);
		Do("enter Finish");
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedCMLevelsCount"));
		Play(0, 2);
		Do("enter Finish");
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedCMLevelsCount"));
		// Each mode keeps its own counter; the time-mode win changes only the time-mode count.
		Play(1, 0);
		Do("enter Finish");
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedTMLevelsCount"));
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedCMLevelsCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedFMLevelsCount"));
		// At 20 of the 20 night levels, beating the last one does not raise the count past 20.
		PlayerPrefs.SetInt("UnlockedNMLevelsCount", 20);
		Play(3, 19);
		Do("enter Finish");
		Assert.Equal(20, PlayerPrefs.GetInt("UnlockedNMLevelsCount"));
	}

	[Fact]
	public void LeavingTheGateShowsTheGameCompleteScreen()
	{
		PlayerPrefs.SetInt("TotalCoins", 40);
		Play(2, 0);
		// Entering the gate hides the hurdle; leaving it hides the HUD and controls and opens the
		// screen 2.5 s later.
		Do("enter GameCompleteGate");
		Assert.False(Shown("Hurdle"));
		Do("exit GameCompleteGate");
		Assert.False(Shown("HUD") || Shown("Controls"));
		Do("wait 2.4");
		Assert.False(Shown("GameCompleteScreen"));
		Do("wait 0.1");
		Assert.True(Shown("GameCompleteScreen"));
		Assert.Equal("40", Text("Coins"));
		// The screen copies the coin total and the fuel and time values as their default strings.
		Assert.Equal(Find<ModeSelection>().Fuel.Fuel.ToString(), Text("FuelLeft"));
		Assert.Equal(Find<ModeSelection>().timer.CurrentTime.ToString(), Text("Time"));
	}

	[Fact]
	public void PauseResumeRestartHomeAndNextLevel()
	{
		Play(0, 18);
		Do("GamePlayController PauseButtonPressed");
		Assert.True(Shown("Pause"));
		Assert.Equal(0f, Time.timeScale);
		Do("GamePlayController ResumeButtonPressed");
		Assert.False(Shown("Pause"));
		Assert.Equal(1f, Time.timeScale);
		GamePlayController before = Gp;
		Do("GamePlayController RestartButtonPressed");
		// Restart reloads the scene, so the old controller compares equal to null.
		Assert.True(before == null && Gp != null);
		Do("GamePlayController NextLevelButtonPressed");
		Assert.Equal(19, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.True(Shown("CareerLevel19"));
		// From the last level (index 19) Next stays on 19.
		Do("GamePlayController NextLevelButtonPressed");
		Assert.Equal(19, PlayerPrefs.GetInt("SelectedLevel"));
		// The objective has lowered the time scale here; going home restores it to 1.
		Do("wait 1.1", "GamePlayController HomeButtonPressed");
		Assert.Equal("MainMenu", Engine.Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TimerRunsOutOnce()
	{
		Play(1, 0);
		int left = Find<ModeSelection>().timer.CurrentTime;
		// One second before the end the label reads "1"; the warning appears when the timer
		// reaches zero.
		Do("wait " + (left - 1));
		Assert.Equal("1", Text("Timer"));
		Assert.False(Shown("Warning"));
		Do("wait 1");
		Assert.True(Shown("Warning"));
		// Hiding the warning by hand shows that it is not raised a second time.
		Obj("Warning").SetActive(false);
		Do("wait 1");
		Assert.False(Shown("Warning") || Shown("TimesUp"));
		Assert.Equal(0, Find<ModeSelection>().timer.CurrentTime);
		// "Times up" follows half a second after zero.
		Do("wait 0.5");
		Assert.True(Shown("TimesUp"));
		Assert.True(Time.timeScale < 0.001f);
	}

	[Fact]
	public void FuelBurnsIsToppedUpAndRunsOutOnce()
	{
		Play(2, 0);
		FuelConsumption fuel = Find<ModeSelection>().Fuel;
		float before = fuel.Fuel;
		GameObject pickup = Obj("FuelPickup0");
		Do("enter FuelPickup0");
		// A pickup adds 20 fuel, plays one pickup sound and destroys itself.
		Assert.Equal(before + 20, fuel.Fuel, 0);
		Assert.Equal(1, Logged("Sound: Pickup"));
		Assert.True(pickup == null);
		// Waiting the whole seconds of fuel leaves a positive fraction; one more second takes it
		// to exactly zero, not below.
		Do("wait " + (int)fuel.Fuel);
		Assert.True(fuel.Fuel > 0);
		Do("wait 1");
		Assert.Equal(0f, fuel.Fuel);
		Assert.False(Shown("OutOfFuel"));
		// The out-of-fuel screen appears 1.5 s after the tank empties.
		Do("wait 1.5");
		Assert.True(Shown("OutOfFuel"));
		Assert.True(Time.timeScale < 0.001f);
		// Closing the screen and resuming time checks that it is not shown again.
		Obj("OutOfFuel").SetActive(false);
		Time.timeScale = 1f;
		Do("wait 2");
		Assert.False(Shown("OutOfFuel"));
	}

	[Fact]
	public void HeadlightButtonsToggleTheBeams()
	{
		Play(3, 0);
		RCC_CarControllerV3 car = Gp.CurrentVehicle.GetComponent<RCC_CarControllerV3>();
		// Each headlight button toggles its beam: a second low-beam press turns it off, and the
		// high beam also shows or hides its icon.
		Do("GamePlayController LowBeamHeadlightsOn");
		Assert.True(car.lowBeamHeadLightsOn);
		Do("GamePlayController LowBeamHeadlightsOn", "GamePlayController HightBeamHeadLights");
		Assert.False(car.lowBeamHeadLightsOn);
		Assert.True(car.highBeamHeadLightsOn && Shown("HighBeamOn"));
		Do("GamePlayController HightBeamHeadLights");
		Assert.False(car.highBeamHeadLightsOn || Shown("HighBeamOn"));
	}

	[Fact]
	public void OrbitCameraTurnsOnAndOff()
	{
		Play(0, 0);
		Do("GamePlayController ChangeCamToOrbit");
		Assert.True(Obj("MainCamera").GetComponent<DragMouseOrbitDefault>().enabled);
		Do("GamePlayController ChangeCamToOrbit");
		Assert.False(Obj("MainCamera").GetComponent<DragMouseOrbitDefault>().enabled);
	}

	[Fact]
	public void TrackPiecesActOnTheCar()
	{
		// Three collected gems hide the first three of the five gem objects; with all five
		// collected, none is shown.
		PlayerPrefs.SetInt("TotalGems", 3);
		Play(0, 0);
		GameObject car = Gp.CurrentVehicle;
		Assert.Equal(new[] { false, false, false, true, true }, System.Array.ConvertAll(Find<GemsController>().Gems, g => g.activeSelf));
		Do("enter Gate");
		Assert.True(Obj("Gate").GetComponent<Animator>().enabled);
		// The ramp sets the car's mass to 8000 and engine torque to 2000; the ramp end sets the
		// mass to 1500 and the downforce to 25.
		Do("enter Ramp");
		Assert.Equal(8000f, car.GetComponent<Rigidbody>().mass);
		Assert.Equal(2000f, car.GetComponent<RCC_CarControllerV3>().engineTorque);
		Do("enter RampEnd");
		Assert.Equal(1500f, car.GetComponent<Rigidbody>().mass);
		Assert.Equal(25f, car.GetComponent<RCC_CarControllerV3>().downForce);
		// A moving path carries the car by becoming its parent until the car leaves it.
		Do("enter MovingPath");
		Assert.Equal(Obj("MovingPath").transform, car.transform.parent);
		Do("exit MovingPath");
		Assert.Null(car.transform.parent);
		Do("Signboard Hide");
		Assert.False(Shown("Signboard"));
		// The car's first child turns 50 degrees per second about x.
		float angle = car.transform.GetChild(0).rotation.eulerAngles.x;
		Do("wait 1");
		Assert.Equal(angle + 50, car.transform.GetChild(0).rotation.eulerAngles.x, 1);

		PlayerPrefs.SetInt("TotalGems", 5);
		Play(0, 0);
		Assert.True(System.Array.TrueForAll(Find<GemsController>().Gems, g => !g.activeSelf));
	}

	[Fact]
	public void LevelCompleteHandlerUnlocksInTheFirstMatchingRange()
	{
		// The selected level picks which counter rises: level 0 raises M1 from 1 to 2, and level
		// 25 raises M2 from 26 to 27, with the other counter left alone each time.
		Play(0, 0);
		PlayerPrefs.SetInt("UnlockedM1LevelsCount", 1);
		PlayerPrefs.SetInt("UnlockedM2LevelsCount", 1);
		Do("GamePlayHandler ShowLevelCompleteScreen");
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedM1LevelsCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedM2LevelsCount"));
		PlayerPrefs.SetInt("SelectedLevel", 25);
		PlayerPrefs.SetInt("UnlockedM2LevelsCount", 26);
		Do("GamePlayHandler ShowLevelCompleteScreen");
		Assert.Equal(27, PlayerPrefs.GetInt("UnlockedM2LevelsCount"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedM1LevelsCount"));
	}
}

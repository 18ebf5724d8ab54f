/*
 * Checks the MainMenu scene: panel switching, the garage, buying vehicles and modes, level buttons
 * and settings. Each check reads results from PlayerPrefs, the RCC settings, the audio listener,
 * image colours, visible objects or log lines. Several tests reload MainMenu to show that a choice
 * saved in PlayerPrefs drives the scene on its next start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void MenuButtonsOpenAndCloseTheirPanelsWithAClick()
	{
		Load("MainMenu");
		// The sound controller carries three audio sources.
		Assert.Equal(3, Obj("SoundController").components.OfType<AudioSource>().Count());
		Do("MainMenuController PlayButtonPressed");
		Assert.True(Shown("LevelSelection") && !Shown("MainMenu"));
		Assert.Equal(1, Logged("asked for the start ad"));
		Do("MainMenuController BackToMainMenu");
		Assert.True(Shown("MainMenu") && !Shown("LevelSelection"));
		Do("MainMenuController GarageButtonPressed");
		Assert.True(Shown("VehicleSelection") && !Shown("MainMenu"));
		Do("MainMenuController BackToMainMenuButtonPressed");
		Assert.True(Shown("MainMenu") && !Shown("VehicleSelection"));
		Do("MainMenuController SettingsButtonPressed");
		Assert.True(Shown("Settings"));
		// The settings button toggles the panel, and CloseSettings closes it too.
		Do("MainMenuController SettingsButtonPressed");
		Assert.False(Shown("Settings"));
		Do("MainMenuController SettingsButtonPressed", "MainMenuController CloseSettings");
		Assert.False(Shown("Settings"));
		// The ten clicks are Play, two for BackToMainMenu, Garage, its back button, three settings
		// presses, CloseSettings and SelectMode.
		Do("MainMenuController SelectMode 2");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedMode"));
		// BackToMainMenu clicks twice.
		Assert.Equal(10, Logged("Sound: Click"));
	}

	[Fact]
	public void GarageStepsThroughTheVehiclesAndShowsTheirLockState()
	{
		Load("MainMenu");
		// Nextclick shows only the next vehicle and places it at the display point; vehicle 1 is
		// not owned, so the lock icon replaces Select.
		Do("MainMenuController GarageButtonPressed", "Garage Nextclick");
		Assert.True(Shown("Vehicle1") && !Shown("Vehicle0") && !Shown("Vehicle2"));
		Assert.Equal(Obj("DisplayPoint").transform.position, Obj("Vehicle1").transform.position);
		Assert.True(Shown("Prev") && Shown("Next") && Shown("LockIcon") && !Shown("Select"));
		Do("Garage Nextclick");
		// Next hides on the last vehicle (index 2) and Prev hides on the first.
		Assert.False(Shown("Next"));
		Do("Garage PrevClick", "Garage PrevClick");
		Assert.True(Shown("Vehicle0") && !Shown("Prev") && Shown("Next") && Shown("Select") && !Shown("LockIcon"));
		float angle = Obj("Vehicle0").transform.rotation.eulerAngles.y;
		// The shown vehicle turns 50 degrees per second about y.
		Do("wait 1");
		Assert.Equal(angle + 50, Obj("Vehicle0").transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void BuyingAVehicleTakesItsPriceOnlyWhenTheCoinsSuffice()
	{
		PlayerPrefs.SetInt("TotalCoins", 600);
		Load("MainMenu");
		// Vehicle 1 costs 500, so 600 coins can pay for it; No closes the dialog without buying.
		Do("MainMenuController GarageButtonPressed", "Garage Nextclick", "Garage PurchaseClick");
		Assert.True(Shown("PurchaseDialog"));
		Assert.Equal("Are  you  sure  you  want  to  buy  this  for  500?", Obj("PurchaseDialog").transform.GetChild(0).GetChild(1).GetComponent<Text>().text);
		Do("Garage NoClick");
		Assert.False(Shown("PurchaseDialog"));
		Do("Garage PurchaseClick", "Garage YesClick");
		// Yes takes the price (600 − 500 = 100), saves V1 = 1, unlocks Select and refreshes the
		// coin label.
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("V1"));
		Assert.True(Shown("Select") && !Shown("LockIcon"));
		Assert.Equal("100", Text("Coins"));
		// An owned vehicle opens no purchase dialog.
		Do("Garage PurchaseClick");
		Assert.False(Shown("PurchaseDialog"));
		// With 100 coins, vehicle 2 shows the not-enough-coins notice and leaves both the coins
		// and V2 unchanged.
		Do("Garage Nextclick", "Garage PurchaseClick");
		Assert.True(Shown("NotEnoughCoins") && !Shown("PurchaseDialog"));
		Do("Garage OkClick");
		Assert.False(Shown("NotEnoughCoins"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("V2"));
	}

	[Fact]
	public void CoinsAndGemsFloorAtZero()
	{
		PlayerPrefs.SetInt("TotalCoins", 600);
		PlayerPrefs.SetInt("TotalGems", 5);
		Load("MainMenu");
		// Calling Purchase directly on Vehicle2 and Mode3 skips the garage's coin check; the
		// totals end at zero rather than below, and both items unlock.
		Do("Vehicle2 Purchase", "MainMenuController PlayButtonPressed", "Mode3 Purchase");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("V2"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalGems"));
		Assert.False(Obj("Mode3").transform.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void ChosenVehicleIsSavedAndShownFirstNextTime()
	{
		Load("MainMenu");
		Do("MainMenuController GarageButtonPressed", "Garage Nextclick", "Garage PlayClick");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicleNum"));
		Assert.True(Shown("LevelSelection") && !Shown("VehicleSelection") && Shown("BlackOut"));
		Do("Garage BackToVehicleSelection");
		Assert.True(Shown("VehicleSelection") && !Shown("LevelSelection"));
		Load("MainMenu");
		Assert.True(Shown("Vehicle1") && !Shown("Vehicle0"));
	}

	[Fact]
	public void ModesUnlockWithGemsAtStart()
	{
		PlayerPrefs.SetInt("TotalGems", 15);
		Load("MainMenu");
		Do("MainMenuController PlayButtonPressed");
		// With 15 gems at start, modes 0 and 1 unlock and 2 and 3 stay locked; the two unlocks
		// together spend 10 gems (15 − 5).
		Assert.Equal(new[] { false, false, true, true }, Enumerable.Range(0, 4).Select(i => Find<UnlockModes>().Modes[i].GetComponent<ModeLockController>().islocked));
		Assert.False(Obj("Mode1").transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("TotalGems"));
		Assert.Equal(1, PlayerPrefs.GetInt("M0"));
		Assert.Equal(1, PlayerPrefs.GetInt("M1"));
		Assert.Equal(0, PlayerPrefs.GetInt("M2"));
	}

	[Fact]
	public void LevelButtonsFollowTheUnlockedCountsAndStartTheChosenLevel()
	{
		PlayerPrefs.SetInt("UnlockedTMLevelsCount", 3);
		Load("MainMenu");
		Do("MainMenuController PlayButtonPressed");
		// Opening level selection writes the night-mode total of 20 and a default career count of
		// 1.
		Assert.Equal(20, PlayerPrefs.GetInt("TotalNightModeLevels"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedCMLevelsCount"));
		// A locked level button is not interactable and shows its first child; an unlocked one
		// hides it.
		Assert.True(Obj("CareerLevel0").GetComponent<Button>().interactable && !Obj("CareerLevel0").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(!Obj("CareerLevel1").GetComponent<Button>().interactable && Obj("CareerLevel1").transform.GetChild(0).gameObject.activeSelf);
		// A time-mode count of 3 unlocks indices 0 to 2, so TimeLevel3 stays locked.
		Assert.True(Obj("TimeLevel2").GetComponent<Button>().interactable && !Obj("TimeLevel3").GetComponent<Button>().interactable);
		// Choosing a level saves the mode and level index, then loads the Gameplay scene.
		Do("LevelSelectionController ModeSelected 1", "LevelSelectionController LevelDidSelected 2", "LevelSelectionController NextButtonPressed");
		Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal("Gameplay", Engine.Scene);
	}

	[Fact]
	public void SettingsSetTheControlsAndSoundAndKeepTheControlsHighlighted()
	{
		// The selected choice is drawn in this colour and the others in black.
		Color highlight = new Color(231f / 255f, 3f / 255f, 93f / 255f, 1f);
		Load("MainMenu");
		Do("MainMenuController SettingsButtonPressed", "Settings ControlsSettingsButtonClick", "Settings TiltController");
		// Tilt uses the accelerometer and saves Controls = 2; UI controls turn both steering
		// inputs off and save 0.
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering && !RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Equal(2, PlayerPrefs.GetInt("Controls"));
		Assert.Equal(highlight, Obj("TiltControls").GetComponent<Image>().color);
		Assert.Equal(Color.black, Obj("UIControls").GetComponent<Image>().color);
		Assert.False(Shown("ControlsScreen"));
		Do("Settings UIControls");
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering || RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
		Do("Settings SteeringController");
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering && !RCC_Settings.Instance.useAccelerometerForSteering);
		// Picking a control or sound option also closes its sub-screen.
		Do("Settings SoundSettingsButtonClick", "Settings SoundOff");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(highlight, Obj("SoundOff").GetComponent<Image>().color);
		Assert.False(Shown("SoundScreen"));
		Do("Settings SoundOn");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(Color.black, Obj("SoundOff").GetComponent<Image>().color);
		Do("Settings HelpButtonClick");
		Assert.True(Shown("HelpScreen"));
		Do("Settings CloseHelpDialog", "Settings closeSettings");
		Assert.False(Shown("HelpScreen") || Shown("Settings"));

		// After a reload the highlight follows the saved control scheme, here the steering wheel.
		Load("MainMenu");
		Do("MainMenuController SettingsButtonPressed");
		Assert.Equal(highlight, Obj("SteeringControls").GetComponent<Image>().color);
		Assert.Equal(Color.black, Obj("UIControls").GetComponent<Image>().color);
	}

	[Fact]
	public void RateUsAndMoreAppsOpenTheStorePages()
	{
		Load("MainMenu");
		// Each button logs one OpenURL line naming its store page.
		Do("MainMenuController RateUsButtonPressed", "MainMenuController MoreAppsButtonPressed");
		Assert.Equal(1, Logged("OpenURL: https://play.google.com/store/apps/details?id=com.example.carrace"));
		Assert.Equal(1, Logged("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio"));
	}
}

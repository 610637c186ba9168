/*
 * Play-mode tests for the menu scenes and setUpLevelsData. Most tests load scene 0, wait past the
 * intro and click through the main menu, settings and mission forms, typing into numbered text
 * fields. They then check the PlayerPrefs keys that the forms and setUpLevelsData write, and which
 * screen objects are shown. Other tests cover the loading scene, the intro flight with its
 * altimeter colours, and a message sent over HTTP to a small server started on a background
 * thread.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	// Scene 0 once the intro is over and the main menu shows.
	static void AtMainMenu() { Run("load 0\nwait 4"); }

	[Fact]
	public void LevelDefaultsAreWrittenUnlessTheLevelIsConfigured()
	{
		// Level 2 is marked configured with 7 ammo, so the defaults must leave it alone.
		PlayerPrefs.SetInt("Configured_Lev_2", 1);
		PlayerPrefs.SetInt("MaxNumMunizioni_2", 7);
		setUpLevelsData data = new GameObject("levels").AddComponent<setUpLevelsData>();
		data.isADVGame = true;
		Engine.Frame();
		// The learning level gets 100, 35 and 12, and level 4 gets a time of 240.
		Assert.Equal(new[] { 100, 35, 12 }, new[] { PlayerPrefs.GetInt("MaxNumMunizioni_L"), PlayerPrefs.GetInt("BersagliDaColpire_L"), PlayerPrefs.GetInt("TempoDisponibile_L") });
		Assert.Equal(240, PlayerPrefs.GetInt("TempoDisponibile_4"));
		Assert.Equal(7, PlayerPrefs.GetInt("MaxNumMunizioni_2"));
		Assert.Equal(1, PlayerPrefs.GetInt("isADVGame"));
	}

	[Fact]
	public void DeletingPlayerPrefsRewritesAConfiguredLevel()
	{
		PlayerPrefs.SetInt("Configured_Lev_3", 1);
		PlayerPrefs.SetInt("MaxNumMunizioni_3", 7);
		new GameObject("levels").AddComponent<setUpLevelsData>().deletePlayerPref = true;
		Engine.Frame();
		// With deletePlayerPref set, the configured flag is wiped as well, so level 3 gets its
		// default of 80 ammo.
		Assert.Equal(80, PlayerPrefs.GetInt("MaxNumMunizioni_3"));
		Assert.Equal(0, PlayerPrefs.GetInt("isADVGame"));
	}

	[Theory]
	[InlineData(800, "IPAD", "introIpad")]
	[InlineData(480, "IPHONE", "introIphone")]
	public void IntroShowsTheScreensIntroThenTheMainMenu(int width, string background, string intro)
	{
		// The width must be set before the scene loads: 800 selects the iPad intro and background,
		// 480 the iPhone ones.
		Run("screen " + width + " 480\nload 0\nwait 1");
		Assert.True(Shown(intro) && Shown("ImgBackground" + background));
		Assert.False(Shown("MainMenu"));
		Assert.Contains("[SetUpInfo] Awake", Log);
		Run("wait 3");
		Assert.False(Shown(intro) || Shown("PresentationAni"));
		Assert.True(Shown("MainMenu") && Shown("newCamera"));
	}

	[Theory]
	[InlineData("Learning Mission", "PlayerName_learning")]
	[InlineData("Mission 1", "PlayerName_level1")]
	[InlineData("Mission 2", "PlayerName_level2")]
	[InlineData("Mission 3", "PlayerName_level3")]
	[InlineData("Mission 4", "PlayerName_level4")]
	[InlineData("Tube Mission", "PlayerName_Tube")]
	[InlineData("Set Missions", "ChooseLevelToSetGame")]
	[InlineData("Settings", "ChooseSettingMenuJava")]
	[InlineData("Fly Speed", "OptionSpeedMenuJava")]
	[InlineData("Send Message", "GetMessageScript")]
	public void MainMenuButtonShowsItsScreen(string button, string screen)
	{
		AtMainMenu();
		// The leaderboard text area is drawn on the main menu.
		Assert.Contains("TextArea#1 - 1 -       Tizio         1230", GUI.LastFrame);
		Run("click " + button);
		Assert.True(Shown(screen));
		Assert.False(Shown("MainMenu"));
	}

	[Theory]
	[InlineData("Set Learning Mission", "GetLevel_Learning_GameData")]
	[InlineData("Set Mission 4", "GetLevel_4_GameData")]
	[InlineData("Main Menu", "MainMenu")]
	public void MissionSettingsMenuShowsTheForm(string button, string screen)
	{
		AtMainMenu();
		Run("click Set Missions\nclick " + button);
		Assert.True(Shown(screen));
		Assert.False(Shown("ChooseLevelToSetGame"));
	}

	[Theory]
	[InlineData("1", -48)]
	[InlineData("2", 12)]
	[InlineData("3", 72)]
	[InlineData("5", 120)]
	[InlineData("0", 0)]
	[InlineData("-2", -2)]
	public void SaveStoresTheFormAndMapsMinutesToTime(string minutes, int time)
	{
		AtMainMenu();
		// Fields 1, 2 and 3 are ammo, minutes and targets; the stored time follows the table: 1 to
		// 3 minutes give 60 per minute less 108, 5 gives 120, and 0 or -2 are stored as typed.
		Run("click Set Missions\nclick Set Mission 1\ntype 1 50\ntype 2 " + minutes + "\ntype 3 10\nclick Save");
		Assert.Equal(new[] { 50, 10, time, 1 }, new[] { PlayerPrefs.GetInt("MaxNumMunizioni_1"), PlayerPrefs.GetInt("BersagliDaColpire_1"), PlayerPrefs.GetInt("TempoDisponibile_1"), PlayerPrefs.GetInt("Configured_Lev_1") });
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void RestoreDefaultClearsTheFlagAndDefaultsComeBack()
	{
		AtMainMenu();
		Run("click Set Missions\nclick Set Learning Mission\ntype 1 9\nclick Save");
		Assert.Equal(1, PlayerPrefs.GetInt("Configured_Learning"));
		// Reloading scene 0 runs setUpLevelsData again, which keeps the saved 9 because the level
		// is marked configured.
		Run("load 0\nframe");
		Assert.Equal(9, PlayerPrefs.GetInt("MaxNumMunizioni_L"));
		// Restore Default clears the flag, so the next load writes the default 100.
		Run("wait 4\nclick Set Missions\nclick Set Learning Mission\nclick Restore Default\nload 0\nframe");
		Assert.Equal(0, PlayerPrefs.GetInt("Configured_Learning"));
		Assert.Equal(100, PlayerPrefs.GetInt("MaxNumMunizioni_L"));
	}

	// The targets field is bad: the ammunition before it is not stored either, and the form stays.
	[Theory]
	[InlineData("Learning Mission", "Learning", "L", 100)]
	[InlineData("Mission 3", "3", "3", 80)]
	[InlineData("Mission 4", "4", "4", 140)]
	public void SaveWithAFieldThatIsNotANumberStoresNothing(string mission, string form, string level, int ammo)
	{
		AtMainMenu();
		Run("click Set Missions\nclick Set " + mission + "\ntype 1 60\ntype 3 many\nclick Save");
		Assert.DoesNotContain("Exception", Log);
		// The expected ammo is each level's default (100, 80 or 140), not the 60 typed.
		Assert.Equal(ammo, PlayerPrefs.GetInt("MaxNumMunizioni_" + level));
		Assert.True(Shown("GetLevel_" + form + "_GameData"));
	}

	[Theory]
	[InlineData("Ship Weapons Setting", "OptionWeaponsMenuJava")]
	[InlineData("Sound Setting", "OptionSoundMenuJava")]
	[InlineData("Main Menu", "MainMenu")]
	public void SettingsMenuShowsItsScreen(string button, string screen)
	{
		AtMainMenu();
		Run("click Settings\nclick " + button);
		Assert.True(Shown(screen));
		Assert.False(Shown("ChooseSettingMenuJava"));
	}

	[Fact]
	public void SoundMenuTurnsSoundOffAndOnAndResetsTheFlagsOnWaking()
	{
		// Opening the sound menu changes this flag from 1 to 2.
		PlayerPrefs.SetInt("SetSpeedByOptionGui", 1);
		AtMainMenu();
		Run("click Settings\nclick Sound Setting");
		Assert.Equal(2, PlayerPrefs.GetInt("SetSpeedByOptionGui"));
		Run("click Sound OFF");
		// Sound OFF stores 1 in both keys, and Sound ON stores 0 in both.
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("soundOnOff"), PlayerPrefs.GetInt("SetSoundByOptionGui") });
		Run("click Settings\nclick Sound Setting\nclick Sound ON");
		Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("soundOnOff"), PlayerPrefs.GetInt("SetSoundByOptionGui") });
		Run("click Settings\nclick Sound Setting\nclick Choose the music");
		Assert.True(Shown("ChooseMusicMenuJava"));
	}

	[Fact]
	public void WeaponsMenuStoresTheWeapon()
	{
		AtMainMenu();
		Run("click Settings\nclick Ship Weapons Setting\nclick Bullet");
		Assert.Equal("bullet", PlayerPrefs.GetString("ShipWeapon"));
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void MusicMenuStoresTheMusic()
	{
		AtMainMenu();
		Run("click Settings\nclick Sound Setting\nclick Choose the music\nclick TrakyMusic");
		Assert.Equal("TrakyMusic", PlayerPrefs.GetString("MusicChoosed"));
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void FlySpeedMenuStoresTheSpeed()
	{
		AtMainMenu();
		Run("click Fly Speed\nclick Fly Speed Fast");
		Assert.Equal(200f, PlayerPrefs.GetFloat("ForwardSpeed"));
		Assert.Equal(1, PlayerPrefs.GetInt("SetSpeedByOptionGui"));
		Assert.True(Shown("MainMenu"));
	}

	[Theory]
	[InlineData("Learning Mission", 1, 2, 100)]
	[InlineData("Mission 4", 5, 6, 140)]
	[InlineData("Tube Mission", 7, 7, 100)]
	public void StartingAMissionStoresTheNameAndLoadsItsLevel(string button, int level, int scene, int ammo)
	{
		AtMainMenu();
		// The typed name is stored at once, but the level is not yet loaded half a second later.
		Run("click " + button + "\nkeyboard Marco\nwait 0.5");
		Assert.Equal("Marco", PlayerPrefs.GetString("CurrentPlayerName"));
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.6");
		// By 1.1 seconds the mission's level number, default ammo and scene are in place; the tube
		// mission uses 7 for both level and scene.
		Assert.Equal(new[] { level, ammo, scene }, new[] { PlayerPrefs.GetInt("currentLevel"), PlayerPrefs.GetInt("MaxNumMunizioni"), Application.loadedLevel });
	}

	[Fact]
	public void LoadingSceneLoadsTheStoredLevel()
	{
		PlayerPrefs.SetInt("levelToLoad", 4);
		// The loading scene reads levelToLoad and loads that level within one frame.
		Run("load loading\nframe");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LeaderboardKeepsItsEdits()
	{
		AtMainMenu();
		Run("type 2 - 2 -  Marco  900\nframe");
		Assert.Contains("TextArea#2 - 2 -  Marco  900", GUI.LastFrame);
	}

	[Fact]
	public void MessageIsSentToTheServer()
	{
		string file = Path.GetTempFileName();
		// The server writes the message it receives to the temporary file, which stays empty until
		// then.
		new Thread(() => MessageServer.Serve(18571, "YOUR_SECRET_KEY", file)) { IsBackground = true }.Start();
		// Half a second gives the server time to start listening.
		Thread.Sleep(500);
		// The proxy setting sends the game's HTTP request to the local server.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:18571");
		AtMainMenu();
		Run("click Send Message\ntype 1 see you at the ring, pilots: the message is longer than forty characters\nclick Ok");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("GetMessageScript"));
		// Waits up to 100 times 50 ms for the file to be written.
		for (int i = 0; i < 100 && new FileInfo(file).Length == 0; i++) Thread.Sleep(50);
		// Only the first 40 characters of the message arrive.
		Assert.Equal("see you at the ring, pilots: the message", File.ReadAllText(file).Trim());
	}

	[Fact]
	public void ToolbarPrintsTheCellClicked()
	{
		Run("load 0\nclick Toolbar2");
		Assert.Contains("Second button was clicked", Log);
	}

	[Fact]
	public void IntroFlightCrashesAndShowsTheMainMenu()
	{
		Run("load 0\nwait 1");
		Assert.Equal("green", Color(Get<GUIText>("GuiAltimetro").material.color));
		// One second into the intro the ship has flown more than 40 units along z, and the
		// altimeter is green.
		Assert.True(Get<Transform>("StartShip").position.z > 40);
		Run("wait 1.5");
		Assert.Contains("[vibrate]", Log);
		Assert.Contains("[sound] collideExplotionAudio", Log);
		Assert.True(Shown("Explosion(Clone)"));
		Assert.False(Shown("MainMenu"));
		// The main menu appears about a second after the crash.
		Run("wait 1");
		Assert.True(Shown("MainMenu"));
	}

	[Theory]
	[InlineData(5, "red")]
	[InlineData(12, "yellow")]
	public void AltimeterColourFollowsTheHeight(float height, string colour)
	{
		Run("load 0");
		// Height 5 turns the altimeter red and 12 turns it yellow.
		Get<Transform>("StartShip").position = new Vector3(0, height, 0);
		Run("frame");
		Assert.Equal(colour, Color(Get<GUIText>("GuiAltimetro").material.color));
	}

	/// <summary>
	/// Full red with no green is red, full red with some green is yellow, and anything else is
	/// green.
	/// </summary>
	static string Color(Color c) { return c.r == 1 && c.g == 0 ? "red" : c.r == 1 ? "yellow" : "green"; }
}

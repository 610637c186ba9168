/*
 * Play-mode tests for the flight levels, the old ship controls and the winner scene. Each test
 * stores settings in PlayerPrefs, loads a scene by number or name through Run, drives it with
 * script commands (wait, frame, key, tap, tilt, click) and then checks objects, components,
 * PlayerPrefs and the text collected in Log. Level is the shared entry point: it writes the keys
 * that a level reads and then loads the scene, so any PlayerPrefs or Application settings a test
 * needs must be set before it is called. Ship, Ahead and Exists are helpers that find the active
 * ship, place objects in its path and look for objects whether or not they are shown.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	// A level scene with the settings that the mission's start copies to the shared keys.
	static void Level(int scene, string weapon = "bullet", int level = 2, int ammo = 10, int targets = 35, int time = 240)
	{
		// A null weapon skips the write, so the scene sees no stored ShipWeapon at all rather than
		// an empty one.
		if (weapon != null) PlayerPrefs.SetString("ShipWeapon", weapon);
		PlayerPrefs.SetInt("currentLevel", level);
		PlayerPrefs.SetInt("MaxNumMunizioni", ammo);
		PlayerPrefs.SetInt("BersagliDaColpire", targets);
		PlayerPrefs.SetInt("TempoDisponibile", time);
		// Loading comes last because the scene reads the keys above while it starts.
		Run("load " + scene);
	}

	/// <summary>
	/// Whichever ship the weapon choice left in the scene; the bullet ship is tried first, and Find
	/// only returns active objects, so the hidden one is skipped.
	/// </summary>
	static Transform Ship { get { return (GameObject.Find("PlayerBullet") ?? GameObject.Find("PlayerMissile")).transform; } }

	// Puts an object a distance ahead of the ship, on its way.
	static void Ahead(string name, float distance)
	{
		// TransformDirection turns the ship's local forward into world space, so the object lands
		// in the flight path however the ship has turned.
		Get<Transform>(name).position = Ship.position + Ship.TransformDirection(Vector3.forward) * distance;
	}

	/// <summary>
	/// Unlike Shown, this also counts hidden objects, so a false result means the object was
	/// destroyed, not just hidden.
	/// </summary>
	static bool Exists(string name) { return Engine.Objects.Any(g => g.name == name); }

	[Theory]
	[InlineData("missile", "PlayerMissile", "CameraMissile", "PlayerBullet")]
	[InlineData("bullet", "PlayerBullet", "CameraBullet", "PlayerMissile")]
	public void WeaponChoiceShowsItsShipAndCamera(string weapon, string ship, string camera, string other)
	{
		Level(3, weapon);
		Assert.True(Shown(ship) && Shown(camera));
		Assert.False(Shown(other));
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, 200, 50)]
	[InlineData(RuntimePlatform.Android, 200, 200)]
	[InlineData(RuntimePlatform.Android, 0, 50)]
	public void ThrustComesFromTheFlySpeedOnAndroid(RuntimePlatform platform, float speed, float thrust)
	{
		// The speed is stored before Level, because the ship reads it when the scene loads.
		PlayerPrefs.SetFloat("ForwardSpeed", speed);
		Application.platform = platform;
		Level(3);
		// On Android a speed of 200 becomes the thrust directly, while 0 gives 50, the same as any
		// speed on the desktop.
		Assert.Equal(thrust, Get<PlayerControls>("PlayerBullet").forwardForce);
	}

	[Fact]
	public void TiltTurnsLeansAndLevelsAndATouchSetsTheThrottle()
	{
		Level(3);
		// Dragging at y 240 sets the throttle to half; the tilt then turns and rolls the ship for
		// half a second.
		Run("drag 0 240\ntilt 0.5 -0.4 0\nwait 0.5");
		Assert.Equal(0.5f, Get<PlayerControls>("PlayerBullet").normalizedSpeed);
		Vector3 e = Ship.eulerAngles;
		// Yaw ends between 30 and 45 degrees, roll between 330 and 340 (a lean of 20 to 30 degrees
		// to one side), and pitch stays within a degree of level.
		Assert.InRange(e.y, 30, 45);
		Assert.InRange(e.z, 330, 340);
		Assert.True(e.x < 1 || e.x > 359);
		Ship.position = new Vector3(0, 150, 0);
		Run("frame");
		// One frame after being put at height 150, the ship is back at 100, so its height is
		// capped there.
		Assert.Equal(100, Ship.position.y, 1);
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(7, 7)]
	public void CrashExplodesAndLoadsTheLevelsScene(int level, int scene)
	{
		Level(3, level: level);
		// A rock 20 units ahead, hit within half a second, triggers the crash.
		Ahead("Rock", 20);
		Run("wait 0.5");
		Assert.True(Shown("Explosion(Clone)"));
		Assert.Contains("[sound] collideExplotionAudio", Log);
		// The explosion and sound come at once, but the scene change waits; level 1 then goes to
		// scene 2 and level 7 stays on scene 7.
		Assert.Equal(3, Application.loadedLevel);
		Run("wait 1");
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void DamagePlaysPainAndDeathReloads()
	{
		Level(3, level: 1);
		PlayerControls ship = Get<PlayerControls>("PlayerBullet");
		// Hit points go 100, 90 after the first hit, then 60 after this one; no loud pain sound
		// plays this soon after the first hit.
		ship.SendMessage("ApplyDamage", 10);
		Assert.Contains("[sound] painLittle", Log);
		ship.SendMessage("ApplyDamage", 30);
		Assert.DoesNotContain("painBig", Log);
		// After four seconds the same 30 damage does give the loud pain sound, leaving 30 hit
		// points.
		Run("wait 4");
		ship.SendMessage("ApplyDamage", 30);
		Assert.Contains("[sound] painBig", Log);
		Assert.Equal(30, ship.hitPoints);
		ship.SendMessage("ApplyDamage", 30);
		// Reaching exactly 0 does not kill the ship; one more point, taking it below zero, does.
		Assert.DoesNotContain("Die.......", Log);
		ship.SendMessage("ApplyDamage", 1);
		Assert.Contains("Die.......", Log);
		Run("wait 1.1");
		// With level 1 the death reloads scene 2 after about a second.
		Assert.Equal(2, Application.loadedLevel);
	}

	// With no weapon chosen (null: no ShipWeapon stored) the level is a bullet one too. Quick shots
	// fly ahead of the ship and don't hit each other.
	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, "key space", "bullet")]
	[InlineData(RuntimePlatform.Android, "tap 10 10", "bullet")]
	[InlineData(RuntimePlatform.LinuxPlayer, "key space", null)]
	public void BulletsAreShotFromTheLauncher(RuntimePlatform platform, string shot, string weapon)
	{
		Application.platform = platform;
		Level(3, weapon);
		Assert.True(Shown("PlayerBullet"));
		// The HUD shows 40 even though Level stored an ammo setting of 10.
		Assert.Equal("40", Get<GUIText>("GUIAmmo").text);
		// The expected spawn point, taken before firing, in world space: 0.07 to the side and 0.5
		// ahead of the ship's centre.
		Vector3 spawn = Ship.TransformPoint(new Vector3(0.07f, 0, 0.5f));
		Run(shot);
		Assert.Equal(39, Get<BulletLauncher>("PlayerBullet").MaxMunizioniCount);
		Assert.Contains("[sound] bulletShot", Log);
		Assert.True(Vector3.Distance(spawn, Get<Transform>("Bullet(Clone)").position) < 1.5f);
		// Three more shots 0.2 seconds apart bring the count from 39 to 36, and no pain sound
		// means none of the shots hit the ship.
		Run("wait 0.2\n" + shot + "\nwait 0.2\n" + shot + "\nwait 0.2\n" + shot + "\nwait 0.5");
		Assert.Equal(36, Get<BulletLauncher>("PlayerBullet").MaxMunizioniCount);
		Assert.DoesNotContain("[sound] pain", Log);
	}

	[Fact]
	public void MutedBulletMakesNoSound()
	{
		// A soundOnOff value of 1 mutes the game.
		PlayerPrefs.SetInt("soundOnOff", 1);
		Level(3);
		Run("key space");
		Assert.True(Shown("Bullet(Clone)"));
		Assert.DoesNotContain("bulletShot", Log);
	}

	[Fact]
	public void MissileWeaponKeepsChildZeroAndFires()
	{
		Level(3, "missile");
		Assert.True(Shown("MissileLauncher"));
		Assert.False(Shown("SecondWeapon"));
		Run("key space");
		// With Level's ammo of 10, one missile shot leaves 9.
		Assert.Equal(9, Get<PlayerWeapons>("PlayerMissile").MaxMunizioniCount);
		Assert.Contains("[sound] missileShot", Log);
		// The launcher broadcasts Fire, and nothing in this scene's missile answers it.
		Assert.Contains("BroadcastMessage Fire has no receiver!", Log);
	}

	[Fact]
	public void BulletHitsTheEnemyExplodesAndIsRemoved()
	{
		Level(3);
		Run("key space");
		Transform bullet = Get<Transform>("Bullet(Clone)");
		Vector3 start = bullet.position;
		Run("frame 5");
		// The dot product with the bullet's forward axis shows that it moved ahead, not just
		// anywhere, within five frames.
		Assert.True(Vector3.Dot(bullet.position - start, bullet.TransformDirection(Vector3.forward)) > 0.1f);
		Get<Transform>("Enemy").position = bullet.position + bullet.TransformDirection(Vector3.forward) * 10;
		Run("wait 0.5");
		Assert.False(Exists("Bullet(Clone)"));
		Assert.True(Shown("Explosion(Clone)"));
		// The hit sends ApplyDamage to the enemy, which has no handler for it.
		Assert.Contains("SendMessage ApplyDamage has no receiver!", Log);
	}

	[Theory]
	[InlineData(7, false)]
	[InlineData(3, true)]
	public void BulletDestroysHiddenTargetsOnlyInTheTube(int level, bool kept)
	{
		// Level 7 and scene 7 are the tube mission, where the target is destroyed; in scene 3 it
		// stays.
		Level(level, level: level);
		Run("key space");
		Transform bullet = Get<Transform>("Bullet(Clone)");
		Get<Transform>("TubeTarget").position = bullet.position + bullet.TransformDirection(Vector3.forward) * 10;
		Run("wait 0.5");
		Assert.Equal(kept, Exists("TubeTarget"));
	}

	[Fact]
	public void ExplosionDamagesByDistancePushesAndGoes()
	{
		Level(3);
		PlayerControls ship = Get<PlayerControls>("PlayerBullet");
		// The explosion is placed 3 units along +x from the ship, so the push should send the ship
		// toward -x.
		GameObject explosion = (GameObject)Object.Instantiate(ship.explosion, Ship.position + new Vector3(3, 0, 0), Quaternion.identity);
		Run("frame");
		// At 3 units the ship is left with 40 hit points; the damage depends on the distance.
		Assert.Equal(40, ship.hitPoints, 1);
		Assert.True(explosion.particleEmitter.emit);
		Assert.True(ship.rigidbody.velocity.x < 0);
		Run("wait 0.5");
		Assert.False(explosion.particleEmitter.emit);
		// The particle emitter stops within half a second, and the object is removed by about 2.5
		// seconds.
		Run("wait 2");
		Assert.False(Exists("Explosion(Clone)"));
	}

	[Fact]
	public void SentryGunTurnsToThePlayerInSightAndFires()
	{
		Level(3);
		Run("frame");
		Assert.Equal(Ship, Get<SentryGun>("Enemy").target);
		// The same Enemy object carries both SentryGun and TurretScript; its attack range is 250.
		Assert.Equal(250, Get<SentryGun>("Enemy").attackRange);
		Assert.Contains("SendMessage Fire has no receiver!", Log);
	}

	[Theory]
	[InlineData(800, true)]
	[InlineData(480, false)]
	public void SentryGunDoesNothingWhenBlockedOrFar(int width, bool blocked)
	{
		// The screen width is set before the scene loads; at 800 the base 100 ahead is hidden
		// behind a rock, and at 480 a base 200 ahead gets no shot.
		Screen.width = width;
		Level(3);
		// The turret script is turned off so that any rotation change could only come from the
		// sentry gun.
		Get<TurretScript>("Enemy").enabled = false;
		Get<Transform>("EnemyBase").position = Ship.position + new Vector3(0, 0, blocked ? 100 : 200);
		if (blocked) Get<Transform>("Rock").position = Ship.position + new Vector3(0, 0, 50);
		Quaternion before = Get<Transform>("Enemy").rotation;
		// Only log text written after this point is checked, so shots from earlier frames do not
		// count.
		int seen = Log.Length;
		Run("frame");
		Assert.DoesNotContain("Fire has no receiver", Log.Substring(seen));
		Assert.Equal(before, Get<Transform>("Enemy").rotation);
	}

	[Theory]
	[InlineData(0, 60, 10, 315)]
	[InlineData(0, -60, 10, 5)]
	public void TurretPitchStopsAtItsLimits(float x, float y, float z, float pitch)
	{
		Level(3);
		Get<SentryGun>("Enemy").enabled = false;
		TurretScript turret = Get<TurretScript>("Enemy");
		turret.target = Get<Transform>("Ring");
		// With instantAim the barrel reaches its angle in a single frame, so the limit is what is
		// measured.
		turret.instantAim = true;
		turret.target.position = Get<Transform>("Enemy").position + new Vector3(x, y, z);
		Run("frame");
		Assert.Equal(pitch, turret.gunBarrel.localEulerAngles.x, 1);
	}

	[Fact]
	public void TurretYawsTowardTheTargetInRangeAndKeepsItsPoseOutside()
	{
		Level(3);
		Get<SentryGun>("Enemy").enabled = false;
		TurretScript turret = Get<TurretScript>("Enemy");
		turret.target = Get<Transform>("Ring");
		turret.yRotationRate = 100;
		turret.target.position = Get<Transform>("Enemy").position + new Vector3(50, 0, 0);
		Run("wait 0.5");
		float yaw = Get<Transform>("Enemy").localEulerAngles.y;
		// A target 50 units to +x yaws the turret partway, between 10 and 90 degrees, in half a
		// second at rate 100.
		Assert.InRange(yaw, 10, 90);
		turret.target.position = Get<Transform>("Enemy").position + new Vector3(-150, 0, 0);
		Run("wait 0.5");
		// A target 150 units away is out of range, so the yaw stays exactly where it was.
		Assert.Equal(yaw, Get<Transform>("Enemy").localEulerAngles.y);
	}

	[Fact]
	public void TurretGizmosDrawTheRangeAndLimitsOfAParentedTurret()
	{
		Level(3);
		Run("gizmos Enemy");
		// The first shape drawn is the range sphere of radius 100 at the turret's position.
		Assert.StartsWith("WireSphere (40.0, 20.0, 60.0) 100", Gizmos.Drawn[0]);
		// 1 sphere plus 12 times 6 plus 12 plus 12 makes 97 shapes drawn in all.
		Assert.Equal(1 + 12 * 6 + 12 + 12, Gizmos.Drawn.Count);
		Get<Transform>("Enemy").parent = null;
		Run("gizmos Enemy");
		// Without a parent the turret draws nothing.
		Assert.Empty(Gizmos.Drawn);
	}

	[Fact]
	public void CameraFollowsAndTheHudShowsAmmoHitsPointsAndTime()
	{
		PlayerPrefs.SetFloat("ForwardSpeed", 100);
		Level(3, time: 1);
		Run("wait 3");
		// With speed 100 and a time of 1, three seconds in the camera stays 8 to 16 units behind
		// the ship.
		Assert.InRange(Vector3.Distance(Get<Transform>("CameraBullet").position, Ship.position), 8, 16);
		Assert.Equal("40", Get<GUIText>("GUIAmmo").text);
		Assert.Equal("1:35", Get<GUIText>("GUI GetTarget").text);
		// The health bar starts at 200 pixels and has lost 2 by now.
		Assert.Equal(200 - 2, Get<GUITexture>("GUIHealthBar").pixelInset.width, 0);
		// Points start at 100 and lose 3 for each second after the first, cut to a whole number.
		Assert.Equal(((int)(100 - (Time.timeSinceLevelLoad - 1) * 3)).ToString(), Get<GUIText>("GUIPoints").text);
	}

	[Theory]
	[InlineData(-107, 10)]
	[InlineData(240, 0)]
	public void TimeOutOrNoAmmoRestartsTheLevel(int time, int ammo)
	{
		// A time of -107 runs out and an ammo setting of 0 leaves nothing to shoot; both restart
		// scene 4.
		Level(4, level: 3, ammo: ammo, time: time);
		Run("wait 1");
		Assert.Equal(4, Application.loadedLevel);
		// Scene 4 is loaded again, so less than 0.9 seconds have passed in the new load.
		Assert.True(Time.timeSinceLevelLoad < 0.9f);
	}

	[Fact]
	public void AllTargetsHitInTheLearningLevelWinsAndGoesBackToTheMenu()
	{
		// One target to hit in the learning level (scene 2, level 1) ends it at once.
		Level(2, level: 1, targets: 1);
		Run("wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("levelToLoad"));
		Assert.True(PlayerPrefs.GetInt("puntiProvvisori") > 0);
		Run("frame");
		// The menu scene loads one frame after the win is stored.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AllTargetsHitInAMissionShowsTheExit()
	{
		Level(3, targets: 1);
		Assert.False(Shown("CubeFindExit") || Shown("Beacon"));
		Run("wait 1");
		Assert.True(Shown("CubeFindExit") && Shown("Beacon"));
	}

	[Fact]
	public void PauseButtonPausesAndTheMenuResumesOrLeaves()
	{
		Level(3);
		// The pause button's label is "| |"; pausing sets the time scale to 0.
		Run("click | |");
		Assert.Equal(0, Time.timeScale);
		Run("click Resume\nframe");
		Assert.Equal(1, Time.timeScale);
		// After Resume and one more frame the pause menu is no longer drawn.
		Assert.DoesNotContain("Button Resume", GUI.LastFrame);
		Run("click | |\nclick Main Menu");
		Assert.Equal(0, Application.loadedLevel);
		// Leaving for the main menu also puts the time scale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Level3BarFallsEachFrameAndTheScoreEntersTheTopFive()
	{
		PlayerPrefs.SetFloat("ForwardSpeed", 100);
		PlayerPrefs.SetInt("PointPrimo", 5000);
		// Scene 5 is level 4 ("Mission 3") with the missile ship.
		Level(5, "missile", 4, time: 100);
		Run("frame 9");
		// Over nine frames the bar loses a tenth of its 200 pixels.
		Assert.Equal(200 * 0.9f, Get<GUITexture>("GUIHealthBar").pixelInset.width, 1);
		Run("click pause\nframe 9");
		// After the pause click the next nine frames take off only one more hundredth, so the bar
		// barely moves while paused.
		Assert.Equal(200 * 0.89f, Get<GUITexture>("GUIHealthBar").pixelInset.width, 1);
		Run("click Resume");
		Get<SmoothFollowLev_3>("CameraMissile").gotTargetCount = 3;
		Run("wait 2");
		Assert.Equal(0, Application.loadedLevel);
		// A score that does not beat 5000 takes slot 2 in the top five, and the first score is
		// kept.
		Assert.Equal(new[] { 5000, 2 }, new[] { PlayerPrefs.GetInt("PointPrimo"), PlayerPrefs.GetInt("CurrentInsertingClassifica") });
	}

	[Theory]
	[InlineData(new[] { 900, 800, 700, 600, 500 }, 0, new[] { 900, 800, 700, 600, 500 })]
	[InlineData(new[] { 900, 800, 700, 600, 100 }, 5, new[] { 900, 800, 700, 600, 300 })]
	[InlineData(new[] { 900, 800, 200, 100, 50 }, 3, new[] { 900, 800, 300, 200, 100 })]
	[InlineData(new[] { 200, 100, 50, 20, 10 }, 1, new[] { 300, 200, 100, 50, 20 })]
	public void TopFiveInsertionShiftsTheLowerScores(int[] table, int slot, int[] after)
	{
		Level3Death(table);
		// The 300 points go in at the first slot whose score they beat, and the scores below move
		// down one place, dropping the last; for 900, 800, 200, 100, 50 that is slot 3, giving
		// 900, 800, 300, 200, 100.
		Assert.Equal(after, TopFive);
		Assert.Equal(slot, PlayerPrefs.GetInt("CurrentInsertingClassifica"));
		// Slot 0 means no place in the top five, and then the name form is not shown.
		Assert.Equal(slot > 0, Shown("InsertLeaderBoardName"));
	}

	static readonly string[] TopFiveKeys = { "PointPrimo", "PointSecondo", "PointTerzo", "PointQuarto", "PointQuinto" };

	/// <summary>
	/// The five top-five scores, read in order from first to fifth.
	/// </summary>
	static int[] TopFive { get { return TopFiveKeys.Select(PlayerPrefs.GetInt).ToArray(); } }

	// Mission 3 at 300 points (3 targets at speed 100), then the ship dies.
	static void Level3Death(int[] table)
	{
		// table must hold at least five scores.
		for (int i = 0; i < 5; i++) PlayerPrefs.SetInt(TopFiveKeys[i], table[i]);
		PlayerPrefs.SetFloat("ForwardSpeed", 100);
		Level(5, "missile", 4, time: 10);
		Get<SmoothFollowLev_3>("CameraMissile").gotTargetCount = 3;
		Run("frame");
		// 101 damage kills the ship after the frame in which the three targets were counted.
		Get<PlayerControls>("PlayerMissile").ApplyDamage(101);
	}

	[Fact]
	public void Level3AllTargetsHitShowsTheExit()
	{
		Level(5, "missile", targets: 2);
		// The target count is set on the camera, which keeps the count in this level.
		Get<SmoothFollowLev_3>("CameraMissile").gotTargetCount = 2;
		Run("frame");
		Assert.True(Shown("CubeFindExit") && Shown("Beacon"));
	}

	[Fact]
	public void TargetTriggersCountOnBothManagersAndHideTheirSigns()
	{
		Level(3);
		Ahead("TargetSign", 1);
		Run("frame");
		// Both SmoothFollow cameras count the same sign, so each shows 1.
		Assert.Equal(new[] { 1, 1 }, Engine.Objects.Select(g => g.GetComponent<SmoothFollow>()).Where(s => s != null).Select(s => s.gotTargetCount).ToArray());
		Assert.True(Shown("Sign"));
		Run("wait 1");
		Assert.False(Shown("Sign"));
		Ahead("TargetFull", 1);
		Run("frame");
		// A full target hides its sign and panel at once, with no one-second delay.
		Assert.False(Shown("FullSign") || Shown("FullSignPanel"));
		Assert.Equal(2, Get<SmoothFollow>("CameraBullet").gotTargetCount);
	}

	[Theory]
	[InlineData(60, 1)]
	[InlineData(20, 0)]
	public void TargetHitCountsOnlyWhenFasterThan50(float speed, int count)
	{
		Level(3);
		Ahead("TargetCenter", 6);
		// The ship is flown into the target centre 6 units ahead at the given speed; 60 counts and
		// hides it, 20 does neither.
		Get<Rigidbody>("PlayerBullet").velocity = Ship.TransformDirection(Vector3.forward) * speed;
		Run("frame 10");
		Assert.Equal(count, Get<SmoothFollow>("CameraBullet").gotTargetCount);
		Assert.Equal(count == 0, Shown("TargetCenter"));
	}

	[Fact]
	public void Level3HasTheMissileShipAloneAndCountsEveryEntry()
	{
		// Scene 5 shows the missile ship although Level stored the bullet weapon.
		Level(5);
		Assert.True(Shown("PlayerMissile") && Shown("CameraMissile"));
		Assert.False(Shown("PlayerBullet"));
		// Made a trigger so the ship passes through the centre and the entry counts, as the sign
		// does.
		Get<Collider>("TargetCenter").isTrigger = true;
		Ahead("TargetSign", 1);
		Run("frame");
		Ahead("TargetCenter", 1);
		Run("frame");
		Assert.Equal(2, Get<SmoothFollowLev_3>("CameraMissile").gotTargetCount);
		Assert.False(Shown("TargetCenter"));
		Run("wait 1");
		Assert.False(Shown("Sign"));
	}

	[Theory]
	[InlineData(0, "ActionMusic", "ActionMusic")]
	[InlineData(1, "ActionMusic", "SceneMusic")]
	public void ChosenMusicLoopsFromTenSecondsUnlessMuted(int sound, string choice, string clip)
	{
		// soundOnOff 0 means sound on; with 1 the chosen music is not played and the Music source
		// does not loop.
		PlayerPrefs.SetInt("soundOnOff", sound);
		PlayerPrefs.SetString("MusicChoosed", choice);
		Level(3);
		Run("wait 9.9");
		Assert.DoesNotContain("[sound] " + clip, Log);
		Run("wait 0.2");
		// The music starts between 9.9 and 10.1 seconds into the level.
		Assert.Equal(sound == 0, Log.Contains("[sound] " + clip));
		Assert.Equal(sound == 0, Get<AudioSource>("Music").loop);
	}

	[Fact]
	public void NoticeShowsForTenSecondsThenGoes()
	{
		Level(3);
		Run("wait 9.9");
		Assert.Contains("Box  cerca il gateway", GUI.LastFrame);
		Assert.Equal("cerca l'uscita", Get<GUIText>("GUIAvviso").text);
		Run("wait 0.2\nframe 3");
		// The notice is drawn up to ten seconds, then its object is removed and its text cleared
		// within three frames.
		Assert.False(Exists("Avviso"));
		Assert.Equal("", Get<GUIText>("GUIAvviso").text);
	}

	[Fact]
	public void ObstacleSwingsRightThenLeft()
	{
		Level(3);
		Run("wait 9");
		// The obstacle starts near x 0, is at 99 to 100 after nine seconds and back near 0 after
		// another nine.
		Assert.InRange(Get<Transform>("Obstacle").position.x, -1, 1);
		Run("wait 9");
		Assert.InRange(Get<Transform>("Obstacle").position.x, 99, 100);
		Run("wait 9");
		Assert.InRange(Get<Transform>("Obstacle").position.x, -1, 1);
	}

	[Fact]
	public void RingTurnsAboutZ()
	{
		Level(3);
		float z = Get<Transform>("Ring").eulerAngles.z;
		Run("wait 2");
		// The ring turns 10 degrees about z in two seconds.
		Assert.Equal(z + 10, Get<Transform>("Ring").eulerAngles.z, 1);
	}

	[Fact]
	public void PlayerDeathPostsTheNoticeToTheLevelCamera()
	{
		Level(4, level: 3);
		Get<PlayerControls>("PlayerBullet").ApplyDamage(101);
		// The death notice reaches one listener only once, and its data is null.
		Assert.Single(Regex.Matches(Log, "Received notification from: PlayerBullet \\(PlayerControls\\)"));
		Assert.Single(Regex.Matches(Log, "And the data object was null!"));
		// Dying in scene 4 (level 3) does not change the first top score.
		Assert.Equal(0, PlayerPrefs.GetInt("PointPrimo"));
		// The level loads again; only its new camera hears the next death.
		Run("wait 1.1");
		Get<PlayerControls>("PlayerBullet").ApplyDamage(101);
		// Two null-data lines in total means the camera of the reloaded scene received the second
		// notice too, and no sender was left without a receiver.
		Assert.Equal(2, Regex.Matches(Log, "And the data object was null!").Count);
		Assert.DoesNotContain("onPlayerDie has no receiver", Log);
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, "click Main Menu", 0)]
	[InlineData(RuntimePlatform.LinuxPlayer, "key space", 0)]
	[InlineData(RuntimePlatform.Android, "key space", 8)]
	public void WinnerShowsTheImageAndLeavesForTheMenu(RuntimePlatform platform, string command, int scene)
	{
		Application.platform = platform;
		PlayerPrefs.SetInt("puntiProvvisori", 700);
		// Time is slowed before the winner scene loads.
		Time.timeScale = 0.5f;
		Run("load winner");
		Assert.True(Shown("imgWinnerIPad"));
		Assert.False(Shown("GUI") || Shown("aereoMissile") || Shown("aereoBullet"));
		Run(command);
		Assert.Equal(scene, Application.loadedLevel);
		// Only space on the desktop clears the stored 700 points; the menu button and Android keep
		// them, and space on Android goes to scene 8.
		Assert.Equal(command == "key space" && scene == 0 ? 0 : 700, PlayerPrefs.GetInt("puntiProvvisori"));
	}

	// PlayerControls_original, on a ship that a test's scene gives it.
	static PlayerControls_original OldShip()
	{
		// A ship at height 50 with drag 5 and the audio, collider, altimeter text, speed marker
		// and explosion that PlayerControls_original uses.
		GameObject ship = new GameObject("OldShip");
		ship.transform.position = new Vector3(0, 50, 0);
		ship.AddComponent<AudioSource>();
		ship.AddComponent<Rigidbody>().drag = 5;
		ship.AddComponent<Collider>();
		PlayerControls_original controls = ship.AddComponent<PlayerControls_original>();
		controls.GuiAltimetro = new GameObject("Altimeter").AddComponent<GUIText>();
		controls.guiSpeedElement = new GameObject("Speed").transform;
		// Made an asset so that Instantiate can copy it as an explosion.
		controls.explosion = Engine.Asset(new GameObject("Explosion"));
		return controls;
	}

	[Fact]
	public void OldControlsTurnClimbAndFlyOnADesktop()
	{
		Run("load 8");
		Transform ship = OldShip().transform;
		Run("axis Horizontal 1\naxis Vertical -1\nwait 1");
		// One second of full right and full down input yaws the ship 10 to 11 degrees and pitches
		// it 25 to 26.
		Assert.InRange(ship.eulerAngles.y, 10, 11);
		Assert.InRange(ship.eulerAngles.x, 25, 26);
		// In that second it flies 50 to 53 units.
		Assert.InRange(Vector3.Distance(ship.position, new Vector3(0, 50, 0)), 50, 53);
		Run("axis Horizontal 0\naxis Vertical 0\nwait 1");
		// With no input the pitch levels to under a degree.
		Assert.True(ship.eulerAngles.x < 1);
		ship.position = new Vector3(0, 300, 0);
		Run("frame");
		// Put at height 300, it is brought back to 100 in one frame.
		Assert.Equal(100, ship.position.y, 0);
	}

	[Fact]
	public void OldControlsOnPhonesTiltThrottleAndCrashToTheMenu()
	{
		Application.platform = RuntimePlatform.Android;
		// The speed is stored before scene 8 loads, for the Android throttle.
		PlayerPrefs.SetFloat("ForwardSpeed", 10);
		Run("load 8");
		PlayerControls_original controls = OldShip();
		Run("tap 0 240\ntilt 0.2 0 0\nwait 0.5");
		// A tap at y 240 sets half throttle, as in the newer controls.
		Assert.Equal(0.5f, controls.normalizedSpeed);
		Assert.True(controls.transform.position.z > 0);
		Assert.InRange(controls.transform.eulerAngles.x, 9, 11);
		// A collider placed at the ship's position causes the crash.
		new GameObject("Wall").AddComponent<Collider>().transform.position = controls.transform.position;
		Run("frame");
		Assert.True(Shown("Explosion(Clone)"));
		Run("wait 1");
		// After the explosion this controller goes to the menu scene rather than reloading.
		Assert.Equal(0, Application.loadedLevel);
	}
}

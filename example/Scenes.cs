// The game's scenes as the start builds them: only the objects that the scripts reference or look up,
// made of the real src/ components and wired as the inspector would wire them. Missing art (textures,
// clips, skins) is a blank placeholder with a name.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Indices 0 to 8 are what Engine.Load and Application.LoadLevel(int) take, and the names are
	/// what LoadLevel(string) matches. Mission3 (index 5) is the only scene built with the level-3
	/// set-up; the other scenes from 2 to 7 share one layout with both ships.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene(0, "menu", Menu);
		Engine.RegisterScene(1, "loading", () => Make("Loading").AddComponent<LoadingLevel>());
		Engine.RegisterScene(2, "learning", () => Level(false));
		Engine.RegisterScene(3, "mission1", () => Level(false));
		Engine.RegisterScene(4, "mission2", () => Level(false));
		Engine.RegisterScene(5, "mission3", () => Level(true));
		Engine.RegisterScene(6, "mission4", () => Level(false));
		Engine.RegisterScene(7, "tube", () => Level(false));
		Engine.RegisterScene(8, "winner", Winner);
	}

	/// <summary>
	/// Parents before placing, so position is local to the parent, and sets the active flag last.
	/// Engine.Load wakes active objects only after the whole build action returns, so fields wired
	/// after Make are in place before any Awake runs.
	/// </summary>
	static GameObject Make(string name, bool active = true, GameObject parent = null, Vector3 position = default(Vector3))
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// A new T whose only setting is the given name, so fields that scripts read are not null and
	/// can be told apart by name.
	/// </summary>
	static T Art<T>(string name) where T : Object, new() { T art = new T(); art.name = name; return art; }

	/// <summary>
	/// Without a clip name the source is left with no clip, as the ships and cameras get it.
	/// </summary>
	static AudioSource Audio(GameObject go, string clip = null)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		if (clip != null) source.clip = Art<AudioClip>(clip);
		return source;
	}

	/// <summary>
	/// Every collider built here is a sphere of the given radius; trigger stays false unless asked
	/// for.
	/// </summary>
	static Collider Sphere(GameObject go, float radius, bool trigger = false)
	{
		Collider c = go.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static Rigidbody Body(GameObject go, float mass, float drag)
	{
		Rigidbody r = go.AddComponent<Rigidbody>();
		r.mass = mass;
		r.drag = drag;
		return r;
	}

	static GUIText Text(string name) { return Make(name).AddComponent<GUIText>(); }

	/// <summary>
	/// Marked as an asset, so the engine leaves it out of the scene's loop and look-ups; scripts
	/// receive it through fields and clone it.
	/// </summary>
	static GameObject Explosion()
	{
		GameObject explosion = Engine.Asset(Make("Explosion"));
		explosion.AddComponent<f>();
		explosion.AddComponent<ParticleEmitter>();
		return explosion;
	}

	/// <summary>
	/// Apart from setUpLevelsData, Intro, PresentationAni, StartGameGui and the start ship with its
	/// HUD and wall, everything here starts inactive: each menu page is an inactive object that the
	/// page scripts switch on and off, with mainMenu as the way back.
	/// </summary>
	static void Menu()
	{
		Make("setUpLevelsData").AddComponent<setUpLevelsData>();
		GameObject bgPhone = Make("ImgBackgroundIPHONE", false), bgPad = Make("ImgBackgroundIPAD", false);
		GameObject mainMenu = Make("MainMenu", false);
		GameObject intro = Make("Intro");
		StartConfig config = intro.AddComponent<StartConfig>();
		config.ImgBackgroundIPHONE = bgPhone;
		config.ImgBackgroundIPAD = bgPad;
		// StartConfig and DeleteIntro are given the same two background objects, so both scripts
		// act on one pair.
		DeleteIntro delete = intro.AddComponent<DeleteIntro>();
		delete.secAlive = 3;
		delete.introIphone = Make("introIphone", false);
		delete.introIpad = Make("introIpad", false);
		delete.ImgBackgroundIPHONE = bgPhone;
		delete.ImgBackgroundIPAD = bgPad;
		delete.MainMenu = mainMenu;
		delete.PresentationAni = Make("PresentationAni");
		delete.newCamera = Make("newCamera", false);
		intro.AddComponent<SetUpIntro>();

		// ShowMenu sets menu.active with no null check, so each of the ten page fields that
		// MainMenuJava draws a button for must be wired here.
		MainMenuJava menu = mainMenu.AddComponent<MainMenuJava>();
		mainMenu.AddComponent<ClassificaView>().classificaStyle = new GUIStyle();
		// The assignment inside the parentheses stores the new page object in the menu's field and
		// hands the same object on to AddComponent; the settings, sound, music, weapons, speed and
		// message pages repeat this pattern.
		ChooseLevelToSetGame levels = (menu.chooseLevelToSetGame = Make("ChooseLevelToSetGame", false)).AddComponent<ChooseLevelToSetGame>();
		levels.mainMenu = mainMenu;
		// Each per-level page object carries the script of the same name and returns to mainMenu.
		levels.levelLearningToSetMenu = Make("GetLevel_Learning_GameData", false);
		levels.levelLearningToSetMenu.AddComponent<GetLevel_Learning_GameData>().mainMenu = mainMenu;
		levels.level_1_ToSetMenu = Make("GetLevel_1_GameData", false);
		levels.level_1_ToSetMenu.AddComponent<GetLevel_1_GameData>().mainMenu = mainMenu;
		levels.level_2_ToSetMenu = Make("GetLevel_2_GameData", false);
		levels.level_2_ToSetMenu.AddComponent<GetLevel_2_GameData>().mainMenu = mainMenu;
		levels.level_3_ToSetMenu = Make("GetLevel_3_GameData", false);
		levels.level_3_ToSetMenu.AddComponent<GetLevel_3_GameData>().mainMenu = mainMenu;
		levels.level_4_ToSetMenu = Make("GetLevel_4_GameData", false);
		levels.level_4_ToSetMenu.AddComponent<GetLevel_4_GameData>().mainMenu = mainMenu;

		// Settings leads to the sound and weapons pages, and sound leads on to the music page, a
		// two-step tree under the main menu.
		ChooseSettingMenuJava settings = (menu.chooseSettingMenu = Make("ChooseSettingMenuJava", false)).AddComponent<ChooseSettingMenuJava>();
		settings.mainMenu = mainMenu;
		OptionSoundMenuJava sound = (settings.OptionSoundMenu = Make("OptionSoundMenuJava", false)).AddComponent<OptionSoundMenuJava>();
		sound.mainMenu = mainMenu;
		(sound.chooseMusic = Make("ChooseMusicMenuJava", false)).AddComponent<ChooseMusicMenuJava>().mainMenu = mainMenu;
		(settings.OptionWeapons = Make("OptionWeaponsMenuJava", false)).AddComponent<OptionWeaponsMenuJava>().mainMenu = mainMenu;
		(menu.optionSpeedMenu = Make("OptionSpeedMenuJava", false)).AddComponent<OptionSpeedMenuJava>().mainMenu = mainMenu;
		(menu.messageMenu = Make("GetMessageScript", false)).AddComponent<GetMessageScript>().viewMessageMenu = mainMenu;

		// One inactive name page per mission, told by startingLevel which mission it serves; the
		// strings are passed as they stand.
		menu.learningMission = PlayerName("learning");
		menu.mission_1 = PlayerName("level1");
		menu.mission_2 = PlayerName("level2");
		menu.mission_3 = PlayerName("level3");
		menu.mission_4 = PlayerName("level4");
		menu.tubeMission = PlayerName("Tube");

		Make("StartGameGui").AddComponent<StartGameGui>();

		GameObject ship = Make("StartShip", true, null, new Vector3(0, 20, 0));
		StartGamePlayerControls controls = ship.AddComponent<StartGamePlayerControls>();
		controls.GuiAltimetro = Text("GuiAltimetro");
		controls.guiSpeedElement = Make("GuiSpeed").transform;
		controls.explosion = Explosion();
		controls.collideExplotionAudio = Art<AudioClip>("collideExplotionAudio");
		controls.startMAinMenu = mainMenu;
		Audio(ship);
		// Mass 100 and drag 2, unlike the level ships' 10 and 10.
		Body(ship, 100, 2);
		Sphere(ship, 1);
		// The wall's centre is 160 units along z from the ship at the same height; with radii 10
		// and 1 the spheres touch once the ship has moved 149 units along z.
		Sphere(Make("Wall", true, null, new Vector3(0, 20, 160)), 10);
	}

	static GameObject PlayerName(string level)
	{
		GameObject go = Make("PlayerName_" + level, false);
		go.AddComponent<GetPlayerNameScript>().startingLevel = level;
		return go;
	}

	/// <summary>
	/// Both level ships are built alike and tagged Player; they share one altimeter, speed element,
	/// explosion asset and win object, so whichever ship is active drives the same HUD.
	/// </summary>
	static GameObject Ship(string name, bool active, GameObject explosion, GameObject win, GUIText altimeter, Transform speed)
	{
		GameObject ship = Make(name, active, null, new Vector3(0, 20, 0));
		ship.tag = "Player";
		PlayerControls controls = ship.AddComponent<PlayerControls>();
		controls.GuiAltimetro = altimeter;
		controls.guiSpeedElement = speed;
		controls.explosion = explosion;
		controls.collideExplotionAudio = Art<AudioClip>("collideExplotionAudio");
		controls.youWinTexture = win;
		controls.painLittle = Art<AudioClip>("painLittle");
		controls.painBig = Art<AudioClip>("painBig");
		controls.die = Art<AudioClip>("die");
		Audio(ship);
		Body(ship, 10, 10);
		Sphere(ship, 1);
		return ship;
	}

	/// <summary>
	/// Without lev3 both ships and both cameras start inactive, with WeaponBaseControl holding the
	/// pair; with it the missile ship and its camera are active from the start, there is no bullet
	/// ship, and the win, exit and transponder objects start inactive.
	/// </summary>
	static void Level(bool lev3)
	{
		GameObject explosion = Explosion();
		// The bullet is an asset too, light (mass 0.1) and without drag, and holds the explosion
		// asset for BulletTrajectory.
		GameObject bullet = Engine.Asset(Make("Bullet"));
		Body(bullet, 0.1f, 0);
		Sphere(bullet, 0.5f);
		bullet.AddComponent<BulletTrajectory>().explosion = explosion;

		GUITexture healthBar = Make("GUIHealthBar").AddComponent<GUITexture>();
		healthBar.pixelInset = new Rect(10, 10, 200, 20);
		GUIText ammo = Text("GUIAmmo"), hits = Text("GUI GetTarget"), points = Text("GUIPoints");
		GameObject win = Make("win", !lev3);
		win.AddComponent<GUITexture>();
		GameObject exit = Make("CubeFindExit", !lev3), transponder = Make("SoloTransponder", !lev3);
		// The beacon is a child, so in level 3 it is inactive in the hierarchy along with
		// SoloTransponder even though its own flag is on.
		Make("Beacon", true, transponder);
		GameObject scenery = Make("Scenery");

		GUIText altimeter = Text("GUIAltimetro");
		Transform speed = Make("GUISpeed").transform;
		// Level 3 knows only the missile ship: it is there alone, with its camera, from the start.
		GameObject missileShip = Ship("PlayerMissile", lev3, explosion, win, altimeter, speed);
		Make("MissileLauncher", true, missileShip);
		Make("SecondWeapon", true, missileShip);
		PlayerWeapons missiles = missileShip.AddComponent<PlayerWeapons>();
		missiles.die = Art<AudioClip>("missileShot");
		// These stay null in level 3; each use of them below runs only when lev3 is false.
		GameObject bulletShip = null;
		BulletLauncher bullets = null;
		WeaponBaseControl weapons = null;
		if (!lev3)
		{
			bulletShip = Ship("PlayerBullet", false, explosion, win, altimeter, speed);
			bullets = bulletShip.AddComponent<BulletLauncher>();
			bullets.missile = bullet;
			bullets.die = Art<AudioClip>("bulletShot");
			weapons = Make("WeaponBaseControl").AddComponent<WeaponBaseControl>();
			weapons.PlayerMissile = missileShip;
			weapons.PlayerBullet = bulletShip;
		}
		GameObject insertName = Make("InsertLeaderBoardName", false);
		insertName.AddComponent<InsertPlayerName>();
		// One camera manager per ship: index 0 is the missile ship's, index 1 the bullet ship's,
		// so level 3 has one entry and the other levels two; Target relies on this order.
		MonoBehaviour[] managers = new MonoBehaviour[lev3 ? 1 : 2];
		for (int i = 0; i < managers.Length; i++)
		{
			GameObject ship = i == 0 ? missileShip : bulletShip;
			// Cameras sit 25 up and 10 back from the origin and are active only in level 3.
			GameObject cam = Make(i == 0 ? "CameraMissile" : "CameraBullet", lev3, null, new Vector3(0, 25, -10));
			cam.AddComponent<Camera>();
			Audio(cam);
			cam.AddComponent<PauseMenuScript>();
			if (lev3)
			{
				SmoothFollowLev_3 follow = cam.AddComponent<SmoothFollowLev_3>();
				follow.target = ship.transform;
				follow.healthGUI = healthBar;
				follow.ColpiTirati = ammo;
				follow.gotTarget = hits;
				follow.GuiPoints = points;
				follow.missileLauncher = missiles;
				follow.youWinTexture = win;
				follow.teleTransponder = transponder;
				follow.GuiMessage = exit;
				follow.InsertLeaderBoardName = insertName;
				follow.pauseTexture = Art<Texture>("pause");
				follow.levelTreIntro = Art<AudioClip>("levelTreIntro");
				managers[i] = follow;
			}
			else
			{
				SmoothFollow follow = cam.AddComponent<SmoothFollow>();
				follow.target = ship.transform;
				follow.missileLauncMis = missiles;
				follow.missileLauncBul = bullets;
				follow.objectToDestroy = scenery;
				follow.levelLearningIntro = Art<AudioClip>("levelLearningIntro");
				follow.levelUnoIntro = Art<AudioClip>("levelUnoIntro");
				follow.levelDueIntro = Art<AudioClip>("levelDueIntro");
				follow.levelTreIntro = Art<AudioClip>("levelTreIntro");
				follow.levelQuattroIntro = Art<AudioClip>("levelQuattroIntro");
				managers[i] = follow;
				// weapons is set here because this branch runs only when lev3 is false; i 0 gives
				// the missile camera, i 1 the bullet camera.
				if (i == 0) weapons.CameraMissile = cam; else weapons.CameraBullet = cam;
			}
		}

		// Four targets of radius 3, each tagged for the way it is hidden; TargetSign and
		// TargetFull are triggers with a sign object, TargetCenter and TubeTarget solid ones
		// without.
		Target("TargetSign", "hideTarget", new Vector3(0, 12, 30), true, managers, Make("Sign"));
		Target("TargetCenter", "hideCenter", new Vector3(-30, 0, 60), false, managers, null);
		GameObject fullSign = Make("FullSign");
		Make("FullSignPanel", true, fullSign);
		Target("TargetFull", "hideTargetCompleto", new Vector3(30, 0, 60), true, managers, fullSign);
		Target("TubeTarget", "hideTarget", new Vector3(0, -40, 200), false, managers, null);
		Sphere(Make("Rock", true, null, new Vector3(60, 0, 100)), 15);

		// The enemy sits at its base's origin, (40, 20, 60) in the world; its turret aims at the
		// bullet ship in two-ship levels and at the missile ship in level 3.
		GameObject enemyBase = Make("EnemyBase", true, null, new Vector3(40, 20, 60));
		GameObject enemy = Make("Enemy", true, enemyBase);
		enemy.tag = "Enemy";
		Sphere(enemy, 2);
		enemy.AddComponent<SentryGun>();
		TurretScript turret = enemy.AddComponent<TurretScript>();
		turret.target = (lev3 ? missileShip : bulletShip).transform;
		turret.gunBarrel = Make("GunBarrel", true, enemy).transform;

		// The music object plays SceneMusic and gets five clips named as in ChooseMusicMenuJava's
		// list, so each name that list can store has a clip of that name.
		RumorBaseControl music = Make("Music").AddComponent<RumorBaseControl>();
		Audio(music.gameObject, "SceneMusic");
		music.ActionMusic = Art<AudioClip>("ActionMusic");
		music.CalingMusic = Art<AudioClip>("CalingMusic");
		music.TrakyMusic = Art<AudioClip>("TrakyMusic");
		music.TecnoBeatMusic = Art<AudioClip>("TecnoBeatMusic");
		music.FusionMusic = Art<AudioClip>("FusionMusic");

		Make("Avviso").AddComponent<GuiAvviso>().compGui = Text("GUIAvviso");
		Make("Ring", true, null, new Vector3(0, 10, 100)).AddComponent<RingRotate>();
		Make("Obstacle", true, null, new Vector3(-100, 0, 300)).AddComponent<move>();
	}

	/// <summary>
	/// The type of managers[0] picks the script: SmoothFollow means a two-ship level, so
	/// managers[1] exists and becomes the bullet manager; otherwise it is level 3 and only the
	/// single SmoothFollowLev_3 is used. For example, mission1 passes two SmoothFollow managers and
	/// gets GetTargher.
	/// </summary>
	static void Target(string name, string tag, Vector3 position, bool trigger, MonoBehaviour[] managers, GameObject sign)
	{
		GameObject target = Make(name, true, null, position);
		target.tag = tag;
		Sphere(target, 3, trigger);
		if (managers[0] is SmoothFollow)
		{
			GetTargher t = target.AddComponent<GetTargher>();
			t.gotTargManager = (SmoothFollow)managers[0];
			t.gotTargManagerBullet = (SmoothFollow)managers[1];
			t.cartello = sign;
		}
		else
		{
			GetTargherLev_3 t = target.AddComponent<GetTargherLev_3>();
			t.gotTargManager = (SmoothFollowLev_3)managers[0];
			t.cartello = sign;
		}
	}

	/// <summary>
	/// Only imgWinnerIPad starts inactive; the GUI and both plane objects are active when handed to
	/// showWinner.
	/// </summary>
	static void Winner()
	{
		showWinner winner = Make("Winner").AddComponent<showWinner>();
		winner.imgWinnerIPad = Make("imgWinnerIPad", false);
		winner.hideGUIObject = Make("GUI");
		winner.aereoMissile = Make("aereoMissile");
		winner.aereoBullet = Make("aereoBullet");
	}
}

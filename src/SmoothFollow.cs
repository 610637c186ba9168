/*
 * Moves the attached camera behind a target with damped yaw and height each LateUpdate, and runs
 * the level's HUD and end conditions. Awake reads the weapon, ammo, target count, time allowance
 * and current level from PlayerPrefs, finds the HUD objects by name, plays that level's intro clip
 * and seeds the carried-over points. LateUpdate then shrinks the time bar, loads the next scene
 * when time or ammo runs out, recomputes the score, and on reaching the target count either calls
 * wait or reveals the exit objects. OnGUI draws a pause button, and setPoints inserts the score
 * into a five-entry high-score table.
 */
using Boo.Lang;
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	/// <summary>
	/// Used as a per-frame Lerp fraction after multiplying by Time.deltaTime, so 2.0 at 60 fps
	/// closes about 3% of the remaining height gap each frame.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public Texture pauseTexture;
	public GUITexture healthGUI;
	/// <summary>
	/// Seconds before the time bar starts to shrink; Awake overwrites it from "TempoDisponibile".
	/// </summary>
	public int fattoreTempo = 72;
	public int ammoCountMissile;
	/// <summary>
	/// Full bar width captured once in Awake, before LateUpdate starts cutting xMax, so the shrink
	/// is always measured from the original size.
	/// </summary>
	private float healthGUIWidth;
	public BulletLauncher missileLauncBul;
	public PlayerWeapons missileLauncMis;
	public GUIText ColpiTirati;
	public GUIText gotTarget;
	public int gotTargetCount;
	public GUITexture youWinTexture;
	public int NumTargetForWin = 20;
	public AudioClip levelLearningIntro;
	public AudioClip levelUnoIntro;
	public AudioClip levelDueIntro;
	public AudioClip levelTreIntro;
	public AudioClip levelQuattroIntro;
	public GUIText GuiPoints;
	private int speedForPoint;
	private int points;
	private int puntiProvvisori;
	private bool playIntriduction;
	/// <summary>
	/// Awake moves this down to y 120 when "isADVGame" is 1.
	/// </summary>
	public Rect PauseRect = new Rect(20, 20, 80, 80);
	public GameObject GuiMessage;
	public GameObject teleTransponder;
	public bool isIntroduction;
	private String weapon;
	public GameObject objectToDestroy;
	public GUISkin myGui;
	
	/// <summary>
	/// Returns early during the introduction, so no pause button is drawn; pressing it sets
	/// timeScale to 0, which zeroes Time.deltaTime and so also stops the camera damping in
	/// LateUpdate.
	/// </summary>
	public void OnGUI()
	{
		if(isIntroduction)
			return;
		
		GUI.skin = myGui;
		if (GUI.Button(PauseRect, "| |"))
		{
			Debug.Log("Clicked the button with text");
			Time.timeScale = 0;
			// Requires PauseMenuScript on this same GameObject.
			PauseMenuScript script = (PauseMenuScript)GetComponent("PauseMenuScript");
			script.isEnabled = 1;
		}
	}
	
	public void Awake()
	{
		// The matching method below only logs the sender and data.
		NotificationCenter.DefaultCenter().AddObserver(this, "onPlayerDie");
		camera.fieldOfView = 40;
		
		//--------------- GUI Position for AdMo
		if(PlayerPrefs.GetInt("isADVGame") == 1)
			PauseRect = new Rect(20, 120, 80, 80);
		else
			PauseRect = new Rect(20, 20, 80, 80);
		
		// GameObject.Find sees only active objects, so CubeFindExit and SoloTransponder must start
		// active; they are hidden right after being found and shown again when the target count is
		// reached.
		healthGUI = (GUITexture)GameObject.Find("GUIHealthBar").GetComponent(typeof(GUITexture));
		ColpiTirati = (GUIText)GameObject.Find("GUIAmmo").GetComponent(typeof(GUIText));
		gotTarget = (GUIText)GameObject.Find("GUI GetTarget").GetComponent(typeof(GUIText));
		GuiPoints = (GUIText)GameObject.Find("GUIPoints").GetComponent(typeof(GUIText));
		youWinTexture = (GUITexture)GameObject.Find("win").GetComponent(typeof(GUITexture));
		GuiMessage = GameObject.Find("CubeFindExit");
		teleTransponder = GameObject.Find("SoloTransponder");
		teleTransponder.SetActive(false);
		GuiMessage.SetActive(false);
		youWinTexture.enabled = false;
		
		weapon = PlayerPrefs.GetString("ShipWeapon");
		// GetString returns an empty string for a missing key, so a player with no saved weapon
		// gets bullets, the ship that WeaponBaseControl shows.
		if(weapon == String.Empty)
			weapon = "bullet";
		
		healthGUIWidth = healthGUI.pixelInset.width;
		// The cast truncates, e.g. 25.7 becomes 25.
		speedForPoint = (int)PlayerPrefs.GetFloat("ForwardSpeed");
		
		ammoCountMissile = PlayerPrefs.GetInt("MaxNumMunizioni");
		
		print("weapob ************** = " + weapon);
		
		// Only the chosen launcher's static canShoot is set.
		if(weapon == "missile")
			PlayerWeapons.canShoot = true;
		else
		{
			// Bullet mode gets four times the saved ammo, e.g. 30 becomes 120.
			ammoCountMissile *= 4;
			BulletLauncher.canShoot = true;
			
			print("[SmoothFollow] Choose bullet munizioni x 2 **** canShoot = " + BulletLauncher.canShoot);
		}
		
		ColpiTirati.text = ammoCountMissile.ToString();
		// The count is handed to the matching launcher; LateUpdate reads it back from there for
		// the display.
		if(weapon == "missile")
			missileLauncMis.MaxMunizioniCount = ammoCountMissile;
		else
			missileLauncBul.MaxMunizioniCount = ammoCountMissile;
		
		// A missing key gives 0, replacing the default of 20.
		NumTargetForWin = PlayerPrefs.GetInt("BersagliDaColpire");
		Debug.Log("[" + Time.realtimeSinceStartup + "]" + "[SmoothFollow] Awake BersagliDaColpire[NumTargetForWin] = " + NumTargetForWin);
		
		fattoreTempo = PlayerPrefs.GetInt("TempoDisponibile");
		
		Debug.Log("[SmoothFollow] Awake Saved Level -> " + PlayerPrefs.GetInt("currentLevel"));
		playIntriduction = true;
		// Levels 1 and 2 reset the carried points to 0, levels 3 to 5 continue from the saved
		// value, and any other level plays no clip and keeps 0.
		if(PlayerPrefs.GetInt("currentLevel") == 1)
		{
			if(playIntriduction)
			audio.PlayOneShot(levelLearningIntro);
			PlayerPrefs.SetInt("puntiProvvisori", 0);
			puntiProvvisori = 0;
		}
		if(PlayerPrefs.GetInt("currentLevel") == 2)
		{
			if(playIntriduction)
			audio.PlayOneShot(levelUnoIntro);
			PlayerPrefs.SetInt("puntiProvvisori", 0);
			puntiProvvisori = 0;
		}
		if(PlayerPrefs.GetInt("currentLevel") == 3)
		{
			if(playIntriduction)
			audio.PlayOneShot(levelDueIntro);
			puntiProvvisori = PlayerPrefs.GetInt("puntiProvvisori");
		}
		if(PlayerPrefs.GetInt("currentLevel") == 4)
		{
			if(playIntriduction)
			audio.PlayOneShot(levelTreIntro);
			puntiProvvisori = PlayerPrefs.GetInt("puntiProvvisori");
		}
		if(PlayerPrefs.GetInt("currentLevel") == 5)
		{
			if(playIntriduction)
			audio.PlayOneShot(levelQuattroIntro);
			puntiProvvisori = PlayerPrefs.GetInt("puntiProvvisori");
		}
		
		Debug.Log("[" + Time.realtimeSinceStartup + "]" + "[SmoothFollow] Awake currentLevel = " + PlayerPrefs.GetInt("currentLevel"));
		
		Debug.Log("[" + Time.realtimeSinceStartup + "]" + "[SmoothFollow] Awake puntiProvvisori = " + PlayerPrefs.GetInt("puntiProvvisori"));
	}
	
	public void onPlayerDie(Notification notification)
	{
		Debug.Log("Received notification from: " + notification.sender);
		if (notification.data == null)
			Debug.Log("And the data object was null!");
		else
			Debug.Log("And it included a data object: " + notification.data);
	}
	
	/// <summary>
	/// Runs after Update, so the camera follows the target's pose for this frame.
	/// </summary>
	public void LateUpdate ()
	{
		if (!target)
			return;
		
		// Calcolo le distanze
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Aggiorno la posizione della camera/ship da seguire.
	 	var dt = Time.deltaTime;
		
		// LerpAngle takes the short way across 0/360: from 350 toward 10 with factor 0.05 gives
		// 351, not 332.
		currentRotationAngle =  Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * dt);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * dt);
		
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
	
		// Only the yaw and height are damped; x and z come straight from the target's current
		// position, distance units behind it along the damped yaw.
		Vector3 newPosition = target.position - (currentRotation * Vector3.forward * distance);
		newPosition.y = currentHeight;
		transform.position = newPosition;
		
		
		// Aiming after moving keeps the target centred even while the yaw lags.
		this.transform.LookAt(target);
	
		
		//................. gui time bar
		var tempo = Time.timeSinceLevelLoad - fattoreTempo;
		if(tempo > 0)
		{
			Rect inset = healthGUI.pixelInset;
			inset.xMax = healthGUI.pixelInset.xMin + this.healthGUIWidth - tempo;
			healthGUI.pixelInset = inset;
		}
		
		// After fattoreTempo plus 108 seconds, levels 1 to 5 load scene indices 2 to 6; any other
		// level value loads nothing here.
		if(tempo > 108)
		{
			Debug.Log("[SmoothFollow][LateUpdate]tempo finito totale tempo = " + Time.timeSinceLevelLoad);
			int level = PlayerPrefs.GetInt("currentLevel");
			if(level == 1)
				Application.LoadLevel(2);
			
			if(level == 2)
				Application.LoadLevel(3);
			
			if(level == 3)
				Application.LoadLevel(4);
			
			if(level == 4)
				Application.LoadLevel(5);
			
			if(level == 5)
				Application.LoadLevel(6);
		}
		
		// munizioni finite
		if(missileLauncMis.MaxMunizioniCount < 1 || missileLauncBul.MaxMunizioniCount < 1)
		{
			int level = PlayerPrefs.GetInt("currentLevel");
			if(level == 1)
				Application.LoadLevel(2);
			
			if(level == 2)
				Application.LoadLevel(3);
			
			if(level == 3)
				Application.LoadLevel(4);
			
			if(level == 4)
				Application.LoadLevel(5);

			if(level == 5)
				Application.LoadLevel(6);
		}
		else
		{
			if(weapon == "missile")
			ColpiTirati.text = missileLauncMis.MaxMunizioniCount.ToString();
			else
			ColpiTirati.text = missileLauncBul.MaxMunizioniCount.ToString();
		}
		
		//................. gui / colpi sparati
		this.points = (int)(gotTargetCount*10 * (speedForPoint / 10) + puntiProvvisori - tempo * 3);
		GuiPoints.text = this.points.ToString("f0");
	
		//................. gui get bersaglio
		if(gotTargetCount == NumTargetForWin)
		{
			int level = PlayerPrefs.GetInt("currentLevel");
			Debug.Log("[" + Time.realtimeSinceStartup + "]" + "[SmoothFollow][LateUpdate][gotTargetCount == NumTargetForWin] gotTargetCount -> " + gotTargetCount + " NumTargetForWin -> " + NumTargetForWin);
			if(level == 1)
				wait();
			else if(level != 0)
			{
				Debug.Log("[" + Time.realtimeSinceStartup + "]" + "[SmoothFollow][LateUpdate][gotTargetCount == NumTargetForWin] dentro level <> 1");
				// Zeroing the goal stops this branch repeating on later frames while
				// gotTargetCount is above 0.
				NumTargetForWin = 0;
				GuiMessage.active = true;
				Debug.Log("[SmoothFollow][LateUpdate][dentro level <> 1] GuiMessage Find Tunnel Activated");
				teleTransponder.SetActiveRecursively(true);
				Debug.Log("[SmoothFollow][LateUpdate][dentro level <> 1] teleTransponder Activated");
				Debug.Log("[SmoothFollow][LateUpdate][dentro level <> 1] Point Provvisori -> " + PlayerPrefs.GetInt("puntiProvvisori"));
			}
		}
		else
			gotTarget.text = gotTargetCount.ToString() + ":" + NumTargetForWin;
	}
	
	/// <summary>
	/// Shows the win image and deactivates objectToDestroy; only for levels 1 and 7 it saves the
	/// score as the carried points and loads the "loading" scene with levelToLoad 0.
	/// </summary>
	public void wait ()
	{
		Debug.Log("[" + Time.realtimeSinceStartup + "]" + "[SmoothFollow][wait]current Level -> " + PlayerPrefs.GetInt("currentLevel"));
		youWinTexture.active = true;
		objectToDestroy.SetActiveRecursively(false);
		
		var cl = PlayerPrefs.GetInt("currentLevel");
		if(cl == 1 || cl == 7)
		{
			PlayerPrefs.SetInt("puntiProvvisori", points);
			Debug.Log("[" + Time.realtimeSinceStartup + "]" + "[SmoothFollow][wait] puntiProvvisori -> " + PlayerPrefs.GetInt("puntiProvvisori"));
			PlayerPrefs.SetInt("levelToLoad", 0);
			// LoadLevel takes effect after this frame, so the log below still runs.
			Application.LoadLevel("loading");
		}
		
		Debug.Log("[" + Time.realtimeSinceStartup + "]" + "[SmoothFollow][wait] next Level -> " + PlayerPrefs.GetInt("currentLevel"));
	}
	
	/// <summary>
	/// Keeps five scores with PointPrimo highest: the new score goes above the first saved score it
	/// strictly beats, each lower entry moves down one, and the old fifth is dropped. With 500,
	/// 400, 300, 200, 100 and points 350 the table becomes 500, 400, 350, 300, 200; a tie inserts
	/// nothing at that slot.
	/// </summary>
	public void setPoints ()
	{
		var point5 = PlayerPrefs.GetInt("PointQuinto");
		var point4 = PlayerPrefs.GetInt("PointQuarto");
		var point3 = PlayerPrefs.GetInt("PointTerzo");
		var point2 = PlayerPrefs.GetInt("PointSecondo");
		var point1 = PlayerPrefs.GetInt("PointPrimo");
		
		if(this.points > point1)
		{
			PlayerPrefs.SetInt("PointQuinto", point4);
			PlayerPrefs.SetInt("PointQuarto", point3);
			PlayerPrefs.SetInt("PointTerzo", point2);
			PlayerPrefs.SetInt("PointSecondo", point1);
			PlayerPrefs.SetInt("PointPrimo", this.points);
			// Logs the table as read before the update.
			Debug.Log(point1 + "-" + point2 + "-" + point3 + "-" + point4 + "-" + point5);
		}
		else
		{
			if(this.points > point2)
			{
				PlayerPrefs.SetInt("PointQuinto", point4);
				PlayerPrefs.SetInt("PointQuarto", point3);
				PlayerPrefs.SetInt("PointTerzo", point2);
				PlayerPrefs.SetInt("PointSecondo", this.points);
				Debug.Log(point1 + "-" + point2 + "-" + point3 + "-" + point4 + "-" + point5);
			}
			else
			{
				if(this.points > point3)
				{
					PlayerPrefs.SetInt("PointQuinto", point4);
					PlayerPrefs.SetInt("PointQuarto", point3);
					PlayerPrefs.SetInt("PointTerzo", this.points);
					Debug.Log(point1 + "-" + point2 + "-" + point3 + "-" + point4 + "-" + point5);
				}
				else
				{
					if(this.points > point4)
					{
						PlayerPrefs.SetInt("PointQuinto", point4);
						PlayerPrefs.SetInt("PointQuarto", this.points);
						Debug.Log(point1 + "-" + point2 + "-" + point3 + "-" + point4 + "-" + point5);
					}
					else
					{
						// Last slot: the score only replaces the fifth entry, nothing shifts.
						if(this.points > point5)
							PlayerPrefs.SetInt("PointQuinto", this.points);
						Debug.Log(point1 + "-" + point2 + "-" + point3 + "-" + point4 + "-" + point5);
					}
				}
			}
		}
	}
}

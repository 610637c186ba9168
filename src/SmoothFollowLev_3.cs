/*
 * Keeps this object trailing a target at a set distance behind and height above, easing its yaw
 * and height toward the target's, and also runs the level's countdown bar, score readout, hit
 * counter and win check. Awake loads the level settings from PlayerPrefs and registers for the
 * player-death notification. Each LateUpdate moves the object, lowers hitPoints, redraws the bar
 * and recomputes points. setPoints writes points into a five-slot high-score table when the player
 * dies or the countdown drops below zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SmoothFollowLev_3 : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public GUITexture healthGUI;
	public  float hitPoints = 100.0f;
	public  float maximumHitPoints = 100.0f;
	public  int ammoCountMissile;
	/// <summary>
	/// Full bar width, read in Awake before LateUpdate narrows the inset; each frame's bar is
	/// scaled from this saved width, not from the current one.
	/// </summary>
	private float healthGUIWidth;
	public PlayerWeapons missileLauncher;	
	public GUIText ColpiTirati;
	public GUIText gotTarget;
	public int gotTargetCount =0;
	public GameObject youWinTexture;
	public GameObject startMessage;
	public int NumTargetForWin =20;
	
	public AudioClip levelLearningIntro;
	public AudioClip levelUnoIntro;
	public AudioClip levelDueIntro;
	public AudioClip levelTreIntro;	
	
	public Texture pauseTexture;
	
	public GUIText GuiPoints;
	/// <summary>
	/// ForwardSpeed truncated to int; the score divides it by 10 in integer arithmetic, so 25 gives
	/// a factor of 2 and anything under 10 gives 0.
	/// </summary>
	private int speedForPoint;
	private int points;
	
	public GameObject listaTribune;
	public GameObject listaGarage;	
	public GameObject teleTransponder;	
	
	public GameObject InsertLeaderBoardName;
	
	public GameObject GuiMessage;
	
	public GameObject skyBox;
	
	/// <summary>
	/// Points carried in from PlayerPrefs, loaded only on level 4; on other levels it stays 0.
	/// </summary>
	private int puntiProvvisori;
    
	
	
	void OnGUI()
	{
		// A timeScale of 0 also halts the countdown, since LateUpdate only decrements while
		// timeScale is above 0.
		if (GUI.Button(new Rect(5,5,35,30), pauseTexture ))
		{
			Debug.Log("Clicked the button with text");
			Time.timeScale = 0;
			var p = (PauseMenuScript)GetComponent("PauseMenuScript");
			p.isEnabled=1;
		}
	}	
	
	void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "onPlayerDie");
		healthGUIWidth = healthGUI.pixelInset.width;
		speedForPoint = (int)PlayerPrefs.GetFloat("ForwardSpeed");
		
		// set missile quantity
		ammoCountMissile = PlayerPrefs.GetInt("MaxNumMunizioni");
		ColpiTirati.text = ammoCountMissile.ToString();
		missileLauncher.MaxMunizioniCount = ammoCountMissile;
		
		// set number of target to pass
		NumTargetForWin = PlayerPrefs.GetInt("BersagliDaColpire");
		
		//set time
		hitPoints = PlayerPrefs.GetInt("TempoDisponibile");
		maximumHitPoints = PlayerPrefs.GetInt("TempoDisponibile");
		
		
		if(PlayerPrefs.GetInt("currentLevel") == 4)
		{
			audio.PlayOneShot(levelTreIntro);	
			puntiProvvisori = PlayerPrefs.GetInt("puntiProvvisori");
		}
		
		Debug.Log("[SmoothFollow] Awake currentLevel = " +PlayerPrefs.GetInt("currentLevel"));
		Debug.Log("[SmoothFollow] Awake puntiProvvisori = " +PlayerPrefs.GetInt("puntiProvvisori"));
	}
	
	 
	
	void onPlayerDie(Notification notification) {
        Debug.Log("Received notification from: "+notification.sender);
        if (notification.data == null)
            Debug.Log("And the data object was null!");
        else
            Debug.Log("And it included a data object: "+notification.data);
		setPoints();
    }
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
	
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// At rotationDamping 3 and 60 frames per second the factor is 0.05, so each frame closes 5
		// percent of the remaining gap; LerpAngle takes the short way around 360 degrees.
		var deltaTimeL = Time.deltaTime;
	
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * deltaTimeL);
	
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * deltaTimeL);
	
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		var newPosition = target.position - (currentRotation * Vector3.forward * distance);
		// Only the height is damped; x and z sit exactly distance behind the target along the
		// damped yaw.
		newPosition.y = currentHeight;
		transform.position = newPosition;
	
		// Always look at the target
		transform.LookAt (target);	
		
		// The bar drops by one per frame, not per second: 25000 lasts about 417 seconds at 60
		// frames per second. It stands still while the game is paused.
		if (Time.timeScale > 0)
			hitPoints --;
		
		if(hitPoints < 0) {
			setPoints();
			Application.LoadLevel(0);
		} else {
			// Example: 12500 of 25000 gives 0.5, so the right edge lands at xMin plus half the
			// saved width. pixelInset is a struct, so it is copied, edited and written back.
			var fillAmountHealth  = Mathf.Clamp01((hitPoints - 0) / (maximumHitPoints - 0));
			var rightValue = healthGUI.pixelInset.xMin + healthGUIWidth * (fillAmountHealth);
			var pix = healthGUI.pixelInset;
			pix.xMax = rightValue;
			healthGUI.pixelInset = pix;
		}
		
		ColpiTirati.text = missileLauncher.MaxMunizioniCount.ToString();	
		
		// hitPoints/1000 is float division and speedForPoint/10 is integer division. Example:
		// 25000 left, 3 targets, speed 50 and no carried points give (25 + 30) * 5 = 275.
		points = (int)(((hitPoints/1000 + gotTargetCount*10) * (speedForPoint/10)) + puntiProvvisori);
		GuiPoints.text = Mathf.Round(points).ToString();
		
		// check win condition _________________________________________
		if(gotTargetCount == NumTargetForWin)
		{
			// Zeroing the goal stops this block from running again once gotTargetCount is above 0;
			// later frames then show the count against 0.
			NumTargetForWin = 0;
				GuiMessage.active=true;
				teleTransponder.SetActiveRecursively(true);
		}
		else
			gotTarget.text = gotTargetCount.ToString()+":"+NumTargetForWin;
	}
	

	
	/// <summary>
	/// Shows the win image and waits five seconds of scaled time. Only when currentLevel is 1 does
	/// it store level 2 with its ammo, target and countdown settings and load scene 3.
	/// </summary>
	IEnumerator wait () {
		Debug.Log("current Level -> "+PlayerPrefs.GetInt("currentLevel"));
		youWinTexture.active = true;
		yield return new WaitForSeconds(5);

		var cLevel = PlayerPrefs.GetInt("currentLevel");
		if(cLevel == 1)
		{
			cLevel++;
			PlayerPrefs.SetInt("currentLevel", cLevel);
			PlayerPrefs.SetInt("MaxNumMunizioni", 120);
			PlayerPrefs.SetInt("BersagliDaColpire", 30);
			
			//set time
			PlayerPrefs.SetInt("TempoDisponibile", 25000);
			
			Application.LoadLevel(3);	//change for new version -> load level 3
		}
		
		Debug.Log("next Level -> "+PlayerPrefs.GetInt("currentLevel"));
	}
	
	/// <summary>
	/// Finds the first stored score that points strictly beats, shifts that slot and the ones below
	/// it down one (the old fifth is lost), records the rank and shows the name entry object.
	/// Example: 500, 400, 300, 200, 100 with 350 becomes 500, 400, 350, 300, 200 at rank 3. A tie
	/// does not take the slot.
	/// </summary>
	void setPoints() {
		var point5 = PlayerPrefs.GetInt("PointQuinto");
		var point4 = PlayerPrefs.GetInt("PointQuarto");
		var point3 = PlayerPrefs.GetInt("PointTerzo");
		var point2 = PlayerPrefs.GetInt("PointSecondo");
		var point1 = PlayerPrefs.GetInt("PointPrimo");
		
		
		if(points > point1) {
			PlayerPrefs.SetInt("PointQuinto", point4);
			PlayerPrefs.SetInt("PointQuarto", point3);
			PlayerPrefs.SetInt("PointTerzo", point2); 
			PlayerPrefs.SetInt("PointSecondo", point1);
			PlayerPrefs.SetInt("PointPrimo", points);
			print(point1+"-"+point2+"-"+point3+"-"+point4+"-"+point5);
			PlayerPrefs.SetInt("CurrentInsertingClassifica", 1); // primo punteggio
			InsertLeaderBoardName.active=true;			
			while(InsertPlayerName.finishInsertName) { }			
		}
		else if(points > point2) {
			PlayerPrefs.SetInt("PointQuinto", point4);
			PlayerPrefs.SetInt("PointQuarto", point3);
			PlayerPrefs.SetInt("PointTerzo", point2);
			PlayerPrefs.SetInt("PointSecondo", points);
			print(point1+"-"+point2+"-"+point3+"-"+point4+"-"+point5);
			PlayerPrefs.SetInt("CurrentInsertingClassifica", 2); // secodno punteggio
			InsertLeaderBoardName.active=true;
			while(InsertPlayerName.finishInsertName) { }
		}
		else if(points > point3) {
			PlayerPrefs.SetInt("PointQuinto", point4);
			PlayerPrefs.SetInt("PointQuarto", point3);
			PlayerPrefs.SetInt("PointTerzo", points);
			PlayerPrefs.SetInt("CurrentInsertingClassifica", 3); // terzo punteggio
			InsertLeaderBoardName.active=true;
			while(InsertPlayerName.finishInsertName) { }
			print(point1+"-"+point2+"-"+point3+"-"+point4+"-"+point5);
		}
		else if(points > point4) {
			PlayerPrefs.SetInt("PointQuinto", point4);
			PlayerPrefs.SetInt("PointQuarto", points);
			PlayerPrefs.SetInt("CurrentInsertingClassifica", 4); // quarto punteggio
			InsertLeaderBoardName.active=true;
			while(InsertPlayerName.finishInsertName) { }
			print(point1+"-"+point2+"-"+point3+"-"+point4+"-"+point5);
		}
		else if(points > point5) {
			PlayerPrefs.SetInt("PointQuinto", points);
			PlayerPrefs.SetInt("CurrentInsertingClassifica", 5); // quinto punteggio
			InsertLeaderBoardName.active=true;
			while(InsertPlayerName.finishInsertName) { }
			print(point1+"-"+point2+"-"+point3+"-"+point4+"-"+point5);
		}
		else
			print(point1+"-"+point2+"-"+point3+"-"+point4+"-"+point5);
		

	}
}

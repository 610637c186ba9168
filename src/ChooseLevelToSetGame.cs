/*
 * Draws a centred button menu for picking a mission to set up. Pressing a button activates that
 * mission's menu object and deactivates this one, so this OnGUI stops drawing and the newly active
 * menu takes over. The Main Menu button returns to the main menu the same way.
 */
using UnityEngine;

[System.Serializable]
public class ChooseLevelToSetGame : MonoBehaviour {
    
    public GUISkin mainmenuSkin ;
    public float areaWidth;
    public float areaHeight;
    private float ScreenX ;
    private float ScreenY ;
    public GameObject mainMenu ;
    
    public GameObject levelLearningToSetMenu ;
    public GameObject level_1_ToSetMenu ;
    public GameObject level_2_ToSetMenu ;
    public GameObject level_3_ToSetMenu ;
    public GameObject level_4_ToSetMenu ;
	// Use this for initialization
	public virtual void Awake () {
	}
	
	public virtual void Main () {
	}
	
	public virtual void OnGUI (){
		GUI.skin = mainmenuSkin;
		
		// The area is centred on the screen: with an 800-pixel-wide screen and areaWidth 300, x =
		// 400 - 150 = 250.
		float x = Screen.width/2-areaWidth/2;
		float y = Screen.height/2-areaHeight/2;
		GUILayout.BeginArea (new Rect (x,y,areaWidth,areaHeight));
		
		if (GUILayout.Button ("Set Learning Mission")) {
			levelLearningToSetMenu.active = true;
			// Deactivating this object stops its OnGUI, so only one menu is drawn at a time.
			this.gameObject.active = false ;
		}
		if (GUILayout.Button ("Set Mission 1")) {
			level_1_ToSetMenu.active = true;
			this.gameObject.active = false ;
		}
		if (GUILayout.Button ("Set Mission 2")) {
			level_2_ToSetMenu.active = true;
			this.gameObject.active = false ;
		}
		if (GUILayout.Button ("Set Mission 3")) {
			level_3_ToSetMenu.active = true;
			this.gameObject.active = false ;
		}
		if (GUILayout.Button ("Set Mission 4")) {
			level_4_ToSetMenu.active = true;
			this.gameObject.active = false ;
		}
		// Leaves the mission chooser and reactivates the main menu object.
		if (GUILayout.Button ("Main Menu")) {
			mainMenu.active = true;
			this.gameObject.active = false ;
		}
		GUILayout.EndArea ();
	}
}

/*
 * Shows a settings menu that leads to the weapons settings, the sound settings or back to the main
 * menu. It swaps which menu object is active, the same way the other menu scripts do. Its layout
 * is written for an 800×480 reference screen and scaled to fit the real one.
 */
using UnityEngine;

[System.Serializable]
public class ChooseSettingMenuJava : MonoBehaviour {
	public GUISkin mainmenuSkin ;
	public float areaWidth;
	public float areaHeight;
	private float ScreenX ;
	private float ScreenY ;	
	public GameObject mainMenu ;
	public GameObject OptionSoundMenu ;
	public GameObject OptionWeapons ;

	// Use this for initialization
	public virtual void Awake () {
		
	}
	
	public virtual void Main () {
	}
	
	public virtual void OnGUI (){
		GUI.skin = mainmenuSkin;
		// GUI coordinates below are in 800×480 units: on a 1600×960 screen every unit becomes 2
		// pixels, so the area starts at (540, 240) in pixels.
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width/800f, Screen.height/480f, 1)) ;
		GUILayout.BeginArea (new Rect (270,120,Screen.width,Screen.height));
		
		if (GUILayout.Button ("Ship Weapons Setting")) {
			this.OptionWeapons.active = true;
			this.gameObject.active = false ;
		}
		
		if (GUILayout.Button ("Sound Setting")) {
			this.OptionSoundMenu.active = true;
			this.gameObject.active = false ;
		}
		
		
		if (GUILayout.Button ("Main Menu")) {
			mainMenu.active = true;
			this.gameObject.active = false ;
		}
		
		GUILayout.EndArea ();
	}
}

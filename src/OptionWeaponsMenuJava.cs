/*
 * Draws the weapon page: Missile or Bullet stores that word under ShipWeapon, and those two and
 * Back To Main Menu all reactivate the main menu and hide this page.
 */
using UnityEngine;

[System.Serializable]
public class OptionWeaponsMenuJava : MonoBehaviour {
	public GUISkin mainmenuSkin ;
	public GameObject mainMenu ;
	
	public virtual void OnGUI (){
		GUI.skin = mainmenuSkin;
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width/800f, Screen.height/480f, 1)) ;
		GUILayout.BeginArea (new Rect (270,120,Screen.width,Screen.height));
		
		// WeaponBaseControl and SmoothFollow read ShipWeapon in the levels.
		if (GUILayout.Button ("Missile")) {
			PlayerPrefs.SetString("ShipWeapon", "missile");
			mainMenu.active = true;
			this.gameObject.active = false ;
		}
		if (GUILayout.Button ("Bullet")) {
			PlayerPrefs.SetString("ShipWeapon", "bullet");
			mainMenu.active = true;
			this.gameObject.active = false ;
		}
		if (GUILayout.Button ("Back To Main Menu")) {
			mainMenu.active = true;
			this.gameObject.active = false ;
		}
		
		GUILayout.EndArea ();
	}
}

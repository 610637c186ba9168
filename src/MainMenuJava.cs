/*
 * Draws the main menu as ten stacked buttons in an 800 by 480 layout scaled to the screen;
 * pressing one activates the page object wired to that button and deactivates the menu's own
 * object, the same hand-off the other pages use to come back.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuJava : MonoBehaviour {
	public GUISkin mainmenuSkin ;
	public GameObject learningMission ;
	public GameObject mission_1 ;
	public GameObject mission_2 ;
	public GameObject mission_3 ;
	public GameObject mission_4 ;
	public GameObject tubeMission ;
	public GameObject chooseLevelToSetGame ;
	public GameObject chooseSettingMenu ;
	public GameObject optionSpeedMenu ;
	public GameObject messageMenu ;
	
	public virtual void OnGUI (){
		GUI.skin = mainmenuSkin;
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width/800f, Screen.height/480f, 1)) ;
		GUILayout.BeginArea (new Rect (270,120,Screen.width,Screen.height));
		
		ShowMenu ("Learning Mission", learningMission);
		ShowMenu ("Mission 1", mission_1);
		ShowMenu ("Mission 2", mission_2);
		ShowMenu ("Mission 3", mission_3);
		ShowMenu ("Mission 4", mission_4);
		ShowMenu ("Tube Mission", tubeMission);
		ShowMenu ("Set Missions", chooseLevelToSetGame);
		ShowMenu ("Settings", chooseSettingMenu);
		ShowMenu ("Fly Speed", optionSpeedMenu);
		ShowMenu ("Send Message", messageMenu);
		
		GUILayout.EndArea ();
	}
	
	/// <summary>
	/// Deactivating this object stops its OnGUI from being called, so the menu stays hidden until a
	/// page reactivates it.
	/// </summary>
	void ShowMenu (string text, GameObject menu){
		if (GUILayout.Button (text)) {
			menu.active = true;
			this.gameObject.active = false ;
		}
	}
}

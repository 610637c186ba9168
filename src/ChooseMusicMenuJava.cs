/*
 * Draws the music page: each of five track names is a button that stores that name under
 * MusicChoosed, and every button, the back one included, reactivates the main menu and hides this
 * page.
 */
using UnityEngine;

[System.Serializable]
public class ChooseMusicMenuJava : MonoBehaviour {
	public GUISkin mainmenuSkin ;
	public GameObject mainMenu ;
	private string[] musics = new string[] { "ActionMusic", "CalingMusic", "TrakyMusic", "TecnoBeatMusic", "FusionMusic" };
	
	public virtual void OnGUI (){
		GUI.skin = mainmenuSkin;
		// Scales an 800 by 480 layout to the real screen; at 800 by 480 the factor is 1.
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width/800f, Screen.height/480f, 1)) ;
		GUILayout.BeginArea (new Rect (270,120,Screen.width,Screen.height));
		
		// RumorBaseControl plays the clip of the stored name in the levels.
		foreach (string music in musics) {
			if (GUILayout.Button (music)) {
				PlayerPrefs.SetString("MusicChoosed", music);
				mainMenu.active = true;
				this.gameObject.active = false ;
			}
		}
		if (GUILayout.Button ("Back To Main Menu")) {
			mainMenu.active = true;
			this.gameObject.active = false ;
		}
		
		GUILayout.EndArea ();
	}
}

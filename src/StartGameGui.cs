/*
 * Draws a three-button toolbar and, whenever a GUI control changes during OnGUI, logs which of the
 * three buttons is selected.
 */
using UnityEngine;

[System.Serializable]
public class StartGameGui : MonoBehaviour {

	public int toolbarInt=0;
	public string[] toolbarStrings= new string[] { "Toolbar1", "Toolbar2", "Toolbar3" };
	
	void Update () {
	}
 
	void OnGUI () {
		toolbarInt = GUI.Toolbar (new Rect (25, 25, 250, 30), toolbarInt, toolbarStrings);
		if (GUI.changed)
		{
			print ("The toolbar was clicked");
			if ( toolbarInt == 0 )
				print ("First button was clicked");
			else if ( toolbarInt == 1 )
				print ("Second button was clicked");
			else if( toolbarInt == 2)
				print("3 button was clicked");
		}
	}
}

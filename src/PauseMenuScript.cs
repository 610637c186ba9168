/*
 * Shows a pause box with Resume and Main Menu buttons while isEnabled is 1; both buttons restore
 * Time.timeScale to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenuScript : MonoBehaviour
{
	public GUISkin newSkin;

	public int isEnabled;

	public virtual void thePauseMenu()
	{
		GUI.skin = newSkin;
		// A screen exactly 2048 pixels wide gets a matrix that scales a 1024×768 layout; any other
		// width draws unscaled, centred horizontally.
		if (Screen.width == 2048)
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 1024f, Screen.height / 768f, 1f));
			GUI.BeginGroup(new Rect(302f, 20f, Screen.width, Screen.height));
		}
		else
		{
			GUI.BeginGroup(new Rect(Screen.width / 2 - 150, 50f, 300f, 200f));
		}
		GUI.Box(new Rect(0f, 0f, 300f, 250f), string.Empty);
		if (GUI.Button(new Rect(55f, 50f, 180f, 30f), "Resume"))
		{
			Time.timeScale = 1f;
			PauseMenuScript pauseMenuScript = this.GetComponent("PauseMenuScript") as PauseMenuScript;
			pauseMenuScript.isEnabled = 0;
		}
		if (GUI.Button(new Rect(55f, 100f, 180f, 30f), "Main Menu"))
		{
			// timeScale is global and survives a level load, so it is reset before loading scene
			// 0.
			Time.timeScale = 1f;
			Application.LoadLevel(0);
		}
		GUI.EndGroup();
	}

	public virtual void OnGUI()
	{
		if (this.isEnabled == 1)
		{
			GUI.skin = newSkin;
			Screen.showCursor = true;
			thePauseMenu();
		}
	}
}

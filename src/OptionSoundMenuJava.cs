/*
 * Draws the sound options menu in an 800×480 virtual layout and stores the choice in PlayerPrefs.
 * Sound ON stores soundOnOff 0 and Sound OFF stores 1; PlayerControls reads that key in Awake to
 * decide whether to play its explosion sound. Each button switches menus by activating another
 * object and deactivating this one.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionSoundMenuJava : MonoBehaviour
{
	public GUISkin mainmenuSkin;

	public float areaWidth;

	public float areaHeight;

	private float ScreenX;

	private float ScreenY;

	public GameObject mainMenu;

	public GameObject chooseMusic;

	public virtual void Awake()
	{
		// Both option flags are set to 2 each time this menu wakes; the sound buttons then
		// overwrite the sound flag with 0 or 1.
		PlayerPrefs.SetInt("SetSpeedByOptionGui", 2);
		PlayerPrefs.SetInt("SetSoundByOptionGui", 2);
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainmenuSkin;
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 800f, Screen.height / 480f, 1f));
		GUILayout.BeginArea(new Rect(270f, 120f, Screen.width, Screen.height));
		if (GUILayout.Button("Sound ON"))
		{
			PlayerPrefs.SetInt("soundOnOff", 0);
			PlayerPrefs.SetInt("SetSoundByOptionGui", 0);
			mainMenu.active = true;
			base.gameObject.active = false;
		}
		if (GUILayout.Button("Sound OFF"))
		{
			PlayerPrefs.SetInt("SetSoundByOptionGui", 1);
			PlayerPrefs.SetInt("soundOnOff", 1);
			mainMenu.active = true;
			base.gameObject.active = false;
		}
		if (GUILayout.Button("Choose the music"))
		{
			chooseMusic.active = true;
			base.gameObject.active = false;
		}
		if (GUILayout.Button("Back To Main Menu"))
		{
			mainMenu.active = true;
			base.gameObject.active = false;
		}
		GUILayout.EndArea();
	}
}

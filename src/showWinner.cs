/*
 * Runs the winner screen. Start shows the winner image and hides a GUI object and two aircraft
 * objects. On desktop, pressing space clears puntiProvvisori and loads scene 0. OnGUI draws a
 * skinned box with a Main Menu button.
 */
using System;
using Boo.Lang;
using UnityEngine;
[Serializable()]
public class showWinner : MonoBehaviour
{
public int secAlive = 200;
public GameObject imgWinnerIPad;
public GameObject hideGUIObject;

public GameObject aereoMissile;
public GameObject aereoBullet;

public float closeSeconds = 6f;

public GUISkin newSkin;

public virtual void Start()
{
Debug.Log("[showWinner] Start");
imgWinnerIPad.active = true;
hideGUIObject.SetActive(false);

aereoMissile.SetActive(false);
aereoBullet.SetActive(false);
}

public virtual void Update()
{
if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
foreach (Touch t in Input.touches) {
if (t.phase == TouchPhase.Began){
}
}
}else {
if (Input.GetKeyDown("space")){
PlayerPrefs.SetInt("puntiProvvisori", 0);
Debug.Log("[showWinner] update passed time prima load level 0");
Application.LoadLevel(0);
}
}
}

public virtual void thePauseMenu()
{
// Centres a 300-wide group horizontally: on a 1024-pixel screen it starts at x = 362.
GUI.BeginGroup(new Rect(Screen.width / 2 - 150, 50, 300, 200));
GUI.Box(new Rect(0, 0, 300, 250), string.Empty);

if (GUI.Button(new Rect(55, 100, 180, 30), "Main Menu")){
// timeScale carries across scene loads, so it is set back to 1 first so that the menu is not left
// paused.
Time.timeScale = 1;
Application.LoadLevel(0);
}
GUI.EndGroup();
}

public virtual void OnGUI()
{
GUI.skin = newSkin;
thePauseMenu();
}

public virtual void Main()
{
}

}

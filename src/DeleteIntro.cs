/*
 * Shows the intro chosen by screen width at Start, with widths over 600 pixels (768, say) using
 * the iPad objects. Once the whole seconds since level load equal secAlive, it hides that intro,
 * shows the matching background, main menu and new camera, and destroys the presentation.
 */
using UnityEngine;

[System.Serializable]
public class DeleteIntro : MonoBehaviour
{
	public int secAlive;
	public GameObject introIphone;
	public GameObject introIpad;
	public GameObject ImgBackgroundIPHONE;
	public GameObject ImgBackgroundIPAD;
	public GameObject MainMenu;
	public GameObject PresentationAni;
	public GameObject newCamera;
	
    public virtual void  Update()
	{
		int sec =  (int)Time.timeSinceLevelLoad;
		
		// Truncated seconds stay equal for a whole second, so this block runs on each frame of
		// that second.
		if (secAlive == sec)
		{
			if (Screen.width > 600)
				introIpad.active = false;
			else
				introIphone.active = false;
			
			if (Screen.width > 600)
				ImgBackgroundIPAD.active = true;
			else
				ImgBackgroundIPHONE.active = true;
			MainMenu.active = true;
			Destroy (PresentationAni);
			newCamera.active = true;
		}
	}
	
	public virtual void Start () 
	{
		if (Screen.width > 600)
			introIpad.active = true;
		else
			introIphone.active = true;
	}
}

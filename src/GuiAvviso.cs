using UnityEngine;
[System.Serializable]
public class GuiAvviso : MonoBehaviour
{
	public int secAlive;
	public GUIText compGui;
	public string stringToShow = " cerca il gateway";

	private float startObject;
	
    public virtual void Awake ()
    {
	    // The 10 second limit counts from Awake; secAlive is only printed.
	    startObject = Time.time;
    }
    
    public virtual void OnGUI ()
    {
       	// Once past the limit the text is cleared and the object destroyed, and nothing more is
       	// drawn or written.
       	if (Time.time > startObject + 10)
	    {
		    compGui.text = "";
		    print("onGui->  " + secAlive);
		    Destroy(gameObject);	
		    return;
	    }
       
	    int startAreaX = ((Screen.width) / 2) - (400 / 2);
    	GUI.Box(new Rect(startAreaX, 100, 400, 30), stringToShow);
    	compGui.text = "cerca l'uscita";
    }
}

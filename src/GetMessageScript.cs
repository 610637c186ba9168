/*
 * Shows a window where the player types a message of up to 40 characters. Ok starts a coroutine
 * that sends the text as an escaped query parameter of a web request, and at once switches to
 * viewMessageMenu and hides this object.
 */
using UnityEngine;
[System.Serializable]
public class GetMessageScript : MonoBehaviour
{
    public Rect windowRect = new Rect (20, 20, 120, 50);
    public string stringToEdit = "my Name";
    public GameObject viewMessageMenu;
    
    public virtual void Awake ()
    {
        print ("[getmessagescript]function Awake ");     
    }
    
    public virtual void OnGUI ()
    {
        // Storing the returned rect keeps the window where the player dragged it.
        windowRect = GUI.Window (0, windowRect, DoMyWindow, "Player Message");
    }
    
    public virtual void DoMyWindow (int windowID)
    {
        if (GUI.Button (new Rect (120, 80, 80, 40), "Ok"))
        {
            print ("[getmessagescript]if GUI.Button prima GetComponent");
            StartCoroutine(putMessage());
            print ("[getmessagescript]if GUI.Button dopo GetComponent");
            viewMessageMenu.active = true;
            gameObject.active = false;
        }
        
        stringToEdit = GUI.TextField (new Rect (50, 50, 200, 20), stringToEdit, 40);
    }
    
    public virtual System.Collections.IEnumerator putMessage ()
    {
        string secretKey = "YOUR_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
        string addMessageUrl = "http://www.messages.example/addmessage.php?";
        string messageUrl = addMessageUrl + "message=" + WWW.EscapeURL (stringToEdit) + "&secret=" + secretKey;
        WWW messagePost = new WWW (messageUrl);
        // Waits until the request finishes; the outcome is only printed, not shown to the player.
        yield return messagePost;
        if (!(string.IsNullOrEmpty (messagePost.error)))
        {
            print ("There was an error posting the high score: " + messagePost.error);
        }
        else
        {
            print ("ok posting the message");
        }
    }
    
}

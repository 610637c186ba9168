// Small working replacement for the third-party iTween script (not served by any registry): MoveTo
// moves the object's x to the given value over the given seconds as frames pass, then sends
// onComplete with onCompleteParams to the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float fromX, toX, duration, elapsed;
	Hashtable args;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fromX = target.transform.position.x;
		tween.toX = Convert.ToSingle(args["x"]);
		tween.duration = Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Vector3 p = transform.position;
		p.x = Mathf.Lerp(fromX, toX, elapsed / duration);
		transform.position = p;
		if (elapsed < duration) return;
		Destroy(this);
		if (args.ContainsKey("onComplete")) gameObject.SendMessage((string)args["onComplete"], args["onCompleteParams"]);
	}
}

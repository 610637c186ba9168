/*
 * Moves its GameObject back and forth along x forever, because each finished 18-second, 200-unit
 * iTween calls roll again with the opposite direction.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using UnityEngine;
[Serializable()]
public class move : MonoBehaviour
{
private GameObject tweenTarget;

public virtual void Start()
{
tweenTarget = gameObject;
roll("right");
}

private void roll(string direction)
{

if (direction == "right"){
iTween.MoveTo(tweenTarget, new Hash(
"x", (transform.position.x + 200),
"onComplete", "roll",
"onCompleteParams", "left",
"time", 18));
}else{
// Any other direction string starts no tween, which ends the loop.
if (direction == "left"){
iTween.MoveTo(tweenTarget, new Hash(
"x", (transform.position.x - 200),
"onComplete", "roll",
"onCompleteParams", "right",
"time", 18));
}
}
}

public virtual void Main()
{
}
}

/*
 * Declares three serializable enums: ConstraintAxis, ControlState and crosshairTypes, each a fixed
 * set of named values.
 */
using System;
using Boo.Lang;
[Serializable()]
public enum ConstraintAxis
{
X,
Y,
Z}

[Serializable()]
public enum ControlState
{
WaitingForFirstTouch,
WaitingForSecondTouch,
MovingCharacter,
WaitingForMovement,
ZoomingCamera,
RotatingCamera,
WaitingForNoFingers}

[Serializable()]
public enum crosshairTypes
{
Friend,
Foe,
Other}

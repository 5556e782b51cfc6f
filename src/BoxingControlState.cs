/*
 * Seven named steps of a touch control, from first touch to no fingers.
 */
using System;

[Serializable]
public enum BoxingControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	WaitingForMovement,
	MovingCharacter,
	RotatingCamera,
	ZoomingCamera,
	WaitingForNoFingers
}

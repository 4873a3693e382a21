/*
 * Switches the character between its normal motor and the speed-moves motor. Whichever of the two
 * is enabled copies its full motion state to the other: waypoints, spline parameter t, speeds, and
 * swipe and touch input. Then both enabled flags flip, and the controller is pointed at the one
 * now running. ModeSpeedMoves does the same copy back by itself when its timer runs out.
 */
using UnityEngine;

public class ModeButtonScript : MonoBehaviour {
	public CharacterScript2 controller;
	public CharacterMovement motor;
	public ModeSpeedMoves motorSpeedMoves;
	public CharacterMovement motorClone;
	
	/// <summary>
	/// The slider is shown on every click in either direction; BlinkingSequence in ModeSpeedMoves
	/// hides it again.
	/// </summary>
	public void OnClick() { HUDUpdation.bShowSpeedProgressSlider = true;
		// An enabled normal motor means this click enters speed mode. The copy happens before the
		// flags flip, so speed mode starts from the exact waypoint, t and speed the normal motor
		// had reached.
		if (motor.enabled){ motorSpeedMoves.fAppTime = motor.fAppTime;
			motorSpeedMoves.curWayP = motor.curWayP;
			motorSpeedMoves.nextWayP = motor.nextWayP;
			motorSpeedMoves.swipeP = motor.swipeP;
			motorSpeedMoves.t = motor.t;
			motorSpeedMoves.bCollided = motor.bCollided;
			motorSpeedMoves.bHoriz = motor.bHoriz;
			motorSpeedMoves.pRotX = motor.pRotX;
			motorSpeedMoves.pRotY = motor.pRotY;
			motorSpeedMoves.curWayPIdx = motor.curWayPIdx;
			motorSpeedMoves.limitedWaypoints = motor.limitedWaypoints;
			motorSpeedMoves.limitedWaypointsR = motor.limitedWaypointsR;
			motorSpeedMoves.limitedWaypointsL = motor.limitedWaypointsL;
			motorSpeedMoves.currentWaypoints = motor.currentWaypoints;
			motorSpeedMoves.nDirIdx = motor.nDirIdx;
			motorSpeedMoves.curPlatform = motor.curPlatform;
			motorSpeedMoves.nextPlatform = motor.nextPlatform;
			motorSpeedMoves.SpeedFwd = motor.SpeedFwd;
			motorSpeedMoves.SpeedHoriz = motor.SpeedHoriz;
			motorSpeedMoves.SpeedFwdTmp = motor.SpeedFwdTmp;
			motorSpeedMoves.SpeedFwdLimitUp = motor.SpeedFwdLimitUp;
			motorSpeedMoves.SpeedFwdLimitDown = motor.SpeedFwdLimitDown;
			motorSpeedMoves.vCDistance = motor.vCDistance;
			motorSpeedMoves.vCPosition =  motor.vCPosition;
			motorSpeedMoves.fCDistance = motor.fCDistance;
			motorSpeedMoves.bTouch = motor.bTouch;
			motorSpeedMoves.touchDeltaPosition = motor.touchDeltaPosition;
			motorSpeedMoves.swipeStart = motor.swipeStart;
			motorSpeedMoves.swipeEnd = motor.swipeEnd;
			motorSpeedMoves.doSwipe = motor.doSwipe;
			motorSpeedMoves.takeAccelerometerInput = motor.takeAccelerometerInput;
			motorSpeedMoves.touchDelay = motor.touchDelay;
		}
		else{
			// Leaving speed mode: the reverse copy hands its progress back so the normal run
			// continues from the same spot.
			motor.fAppTime = motorSpeedMoves.fAppTime;
			motor.curWayP = motorSpeedMoves.curWayP;
			motor.nextWayP = motorSpeedMoves.nextWayP;
			motor.swipeP = motorSpeedMoves.swipeP;
			motor.t = motorSpeedMoves.t;
			motor.bCollided = motorSpeedMoves.bCollided;
			motor.bHoriz = motorSpeedMoves.bHoriz;
			motor.pRotX = motorSpeedMoves.pRotX;
			motor.pRotY = motorSpeedMoves.pRotY;
			motor.curWayPIdx = motorSpeedMoves.curWayPIdx;
			motor.limitedWaypoints = motorSpeedMoves.limitedWaypoints;
			motor.limitedWaypointsR = motorSpeedMoves.limitedWaypointsR;
			motor.limitedWaypointsL = motorSpeedMoves.limitedWaypointsL;
			motor.currentWaypoints = motorSpeedMoves.currentWaypoints;
			motor.nDirIdx = motorSpeedMoves.nDirIdx;
			motor.curPlatform = motorSpeedMoves.curPlatform;
			motor.nextPlatform = motorSpeedMoves.nextPlatform;
			motor.SpeedFwd = motorSpeedMoves.SpeedFwd;
			motor.SpeedHoriz = motorSpeedMoves.SpeedHoriz;
			motor.SpeedFwdTmp = motorSpeedMoves.SpeedFwdTmp;
			motor.SpeedFwdLimitUp = motorSpeedMoves.SpeedFwdLimitUp;
			motor.SpeedFwdLimitDown = motorSpeedMoves.SpeedFwdLimitDown;
			motor.vCDistance = motorSpeedMoves.vCDistance;
			motor.vCPosition =  motorSpeedMoves.vCPosition;
			motor.fCDistance = motorSpeedMoves.fCDistance;
			motor.bTouch = motorSpeedMoves.bTouch;
			motor.touchDeltaPosition = motorSpeedMoves.touchDeltaPosition;
			motor.swipeStart = motorSpeedMoves.swipeStart;
			motor.swipeEnd = motorSpeedMoves.swipeEnd;
			motor.doSwipe = motorSpeedMoves.doSwipe;
			motor.takeAccelerometerInput = motorSpeedMoves.takeAccelerometerInput;
			motor.touchDelay = motorSpeedMoves.touchDelay;
		}		
	
		// Both flags flip together, so exactly one stays enabled as long as exactly one was
		// enabled before the click.
		motor.enabled = !motor.enabled;
		motorSpeedMoves.enabled = !motorSpeedMoves.enabled;
		
		if(motor.enabled)
			controller.motor = motor;
		else {
			controller.motor = motorSpeedMoves;
			// bSpeedMoves mirrors the new enabled state, which is true here whenever the two
			// motors started in opposite states.
			motorSpeedMoves.bSpeedMoves = motorSpeedMoves.enabled;
		}			
	}
}

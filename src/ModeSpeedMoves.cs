/*
 * Drives the character through timed speed-moves mode. It follows the waypoint spline at a forward
 * speed that eases in, and it changes lanes from the layout of the next cell rather than from
 * swipes. Update times the mode from its first frame and turns travelled distance into the current
 * and next cell. It then refills the ten-slot waypoint arrays and picks the active segment, while
 * LateUpdate turns and moves the transform. When time runs out, the state goes back to the normal
 * motor and the controller switches to it.
 */
using UnityEngine;
using System.Collections;

public class ModeSpeedMoves : Motor {
	public CharacterMovement motor;		
	public CharacterScript2 controller;
	public CharacterMovement motorClone;
	
	public bool bSpeedMoves = false; public static bool callBlinkingSequence = false;
	
	public float bSpeedMovesFwdSpeed;//changed in Editor
	
	public float fSpeedMovesTime;
	
	public float fModeStartTime;
	public float fModeTime;
	
	public Renderer[] bedObjectsRenderers;
	
	bool valueShifted;
	
	/// <summary>
	/// blinkbed guards the one-time start of BlinkingSequence and also keeps that coroutine's loop
	/// running.
	/// </summary>
	bool blinkbed = false; 
	
	void Start() { fModeTime = fModeStartTime = 0.0f;
		bedObjectsRenderers = controller.bed.GetComponentsInChildren<Renderer>();
		StaticVariables.alreadyInSpeedMove = true;
	}
	
	/// <summary>
	/// Aims at the next waypoint, then overwrites quaternion components x and y with pRotX's,
	/// adding random jitter to x. Slerp eases toward the result faster as SpeedFwd grows.
	/// </summary>
	void LateUpdate(){ Quaternion forwardRotation = Quaternion.LookRotation(nextWayP - transform.position);
		forwardRotation.y = 0.0f;
		forwardRotation.x = pRotX.x + forwardRotation.x * Random.Range(-1.0f, 1.0f);		
		forwardRotation.y = pRotX.y;		
		transform.rotation = Quaternion.Slerp(transform.rotation, forwardRotation, Time.deltaTime * SpeedFwd);
		
		// During a lane change, the body tilts toward pRotY and slides toward swipeP. Copying
		// swipeP's y and z from the current position means only x is pulled.
		if (bHoriz) {			
			transform.rotation = Quaternion.Lerp(transform.rotation, pRotY, Time.deltaTime * SpeedHoriz * 3.0f);
			
			swipeP.z = transform.position.z;
			swipeP.y = transform.position.y;
			
			transform.position = Vector3.Lerp(transform.position, swipeP, Time.deltaTime * SpeedHoriz * 10.0f); 		
			// Syncing only vCPosition.x keeps this sideways motion out of Update's distance step,
			// so fCDistance grows with y and z travel only.
			vCPosition.x = transform.position.x;
		}
				
		if(StaticVariables.takeMotorInput) { 
			// Any t past 0.475 falls back to 0.45. t is passed by reference to Spline.MoveOnPath,
			// so the value it returns carries into the next frame.
			if (t > 0.475) t = 0.45f;
			transform.position = Spline.MoveOnPath(currentWaypoints, transform.position, ref t, SpeedFwd, 40.0f, EasingType.None); 
			vCPosition.x = transform.position.x;
		}
	}
	
	/// <summary>
	/// A zero fModeStartTime marks the first frame after entry, and the start is set so that
	/// fModeTime reads zero now. With fAppTime 5 and realtime 20, the start is 15; at realtime 23,
	/// fModeTime is 23 - (15 + 5) = 3.
	/// </summary>
	void Update () { if (fModeStartTime == 0.0f) {
			fModeStartTime = Time.realtimeSinceStartup - fAppTime; 
			controller.DeleteExistingCreeps ();
			controller.DeleteExistingObstacles ();
		}
		fModeTime = Time.realtimeSinceStartup - (fModeStartTime + fAppTime);
		
		HUDUpdation.fModeTimeHUD = fModeTime;
		HUDUpdation.fSpeedMovesTimeHUD = fSpeedMovesTime;
		
		if (fModeTime > fSpeedMovesTime) {
			StaticVariables.speedAfterSppedMoves = true;			
			bSpeedMoves = false;
			fModeTime = fModeStartTime = 0.0f;
			
			motor.fAppTime = fAppTime;
			motor.curWayP = curWayP;
			motor.nextWayP = nextWayP;
			motor.swipeP = swipeP;
			motor.t = t;
			motor.bCollided = bCollided;
			motor.bHoriz = bHoriz;
			motor.pRotX = pRotX;
			motor.pRotY = pRotY;
			motor.curWayPIdx = curWayPIdx;
			motor.limitedWaypoints = limitedWaypoints;
			motor.limitedWaypointsR = limitedWaypointsR;
			motor.limitedWaypointsL = limitedWaypointsL;
			motor.currentWaypoints = currentWaypoints;
			motor.nDirIdx = nDirIdx;
			motor.curPlatform = curPlatform;
			motor.nextPlatform = nextPlatform;
			motor.SpeedFwd = SpeedFwd;
			motor.SpeedHoriz = SpeedHoriz;
			motor.SpeedFwdTmp = SpeedFwdTmp;
			motor.SpeedFwdLimitUp = SpeedFwdLimitUp;
			motor.SpeedFwdLimitDown = SpeedFwdLimitDown;
			motor.vCDistance = vCDistance;
			motor.vCPosition =  vCPosition;
			motor.fCDistance = fCDistance;
			motor.bTouch = bTouch;
			motor.touchDeltaPosition = touchDeltaPosition;
			motor.swipeStart = swipeStart;
			motor.swipeEnd = swipeEnd;
			motor.doSwipe = doSwipe;
			motor.takeAccelerometerInput = takeAccelerometerInput;
			motor.touchDelay = touchDelay;			
			
			motor.enabled = !motor.enabled;
			enabled = !enabled;
			
			controller.motor = motor;
			StaticVariables.alreadyInSpeedMove = false;
			// Clearing blinkbed ends BlinkingSequence's loop, which re-shows every bed renderer
			// and hides the slider.
			blinkbed = false;
		}
		
		// Blinking starts once at half the mode time; its BlinkingSequence stops once blinkbed goes
		// false.
		if (!blinkbed && fModeTime >= fSpeedMovesTime - fSpeedMovesTime / 2.0f) {
			blinkbed = true;
			StartCoroutine("BlinkingSequence");
		}

		vCDistance += transform.position - vCPosition;
		fCDistance += (transform.position - vCPosition).magnitude;	
		vCPosition = transform.position;
		
		// Finds the w where aCells[w].fMagDistance <= fCDistance < aCells[w+1].fMagDistance. With
		// cells at 0, 50 and 100 and fCDistance 60, w is 1. The last cell never becomes current.
		for (int w = 0; w < controller.aCells.Count - 1; w++) {
			if(fCDistance >= controller.aCells[w].fMagDistance && fCDistance < controller.aCells[w+1].fMagDistance) {
				if(curPlatform != controller.aCells[w]) {
					curPlatform = controller.aCells[w];
					curPlatform.bVisited = true;
					nextPlatform = controller.aCells[w+1];
					
					// Slots 0 to 4 take the current cell's five fixed waypoints and slots 5 to 9
					// take the next cell's. A lane whose array is null keeps its old entries.
					for (int j = 0; j < 10; j++) {
						if (j < 5) {
							if (curPlatform.fixedWaypoints != null)		limitedWaypoints[j] = curPlatform.fixedWaypoints[j];
							if (curPlatform.fixedWaypointsR != null)	limitedWaypointsR[j] = curPlatform.fixedWaypointsR[j];
							if (curPlatform.fixedWaypointsL != null)	limitedWaypointsL[j] = curPlatform.fixedWaypointsL[j];
						}
						else if (j >= 5) {
							if (nextPlatform.fixedWaypoints != null)	limitedWaypoints[j] = nextPlatform.fixedWaypoints[j - 5];
							if (nextPlatform.fixedWaypointsR != null)	limitedWaypointsR[j] = nextPlatform.fixedWaypointsR[j - 5];
							if (nextPlatform.fixedWaypointsL != null)	limitedWaypointsL[j] = nextPlatform.fixedWaypointsL[j - 5];
						}
					}
				}
				
				curPlatform.arrayIndex = w;
				break;
			}
		}			

		float fDownAngle = 0.0f;				
		pRotX = Quaternion.AngleAxis(fDownAngle, Vector3.left);
		// At a deltaTime of 0.02, each frame closes 1% of the gap to the editor speed.
		SpeedFwd = Mathf.Lerp(SpeedFwd, bSpeedMovesFwdSpeed, Time.deltaTime * 0.5f);
		
		// When the cell type changes, lane shifts move nDirIdx (-1 left, 0 centre, 1 right) into a
		// lane the next cell provides, chosen by its CellWidth and CellDirection.
		if(nextPlatform.type != curPlatform.type){
			if(nextPlatform.cellTypeInfo["CellWidth"] < 3) {
				if(nextPlatform.cellTypeInfo["CellWidth"] == 2) {
					if(nextPlatform.cellTypeInfo["CellDirection"] == 0) {
						if(nDirIdx == 1) StartCoroutine(CheckLeftArrowInput());
					}
					else if(nextPlatform.cellTypeInfo["CellDirection"] == 1) {
						if(nDirIdx == -1) StartCoroutine(CheckRightArrowInput());
					} 
				}
				else if(nextPlatform.cellTypeInfo["CellWidth"] == 1) {
					if(nextPlatform.cellTypeInfo["CellDirection"] == 0) {
						if(nDirIdx == 0) StartCoroutine(CheckLeftArrowInput());
						else if(nDirIdx == 1) {
							// StartCoroutine runs each body up to its first yield at once. The two
							// calls therefore move two lanes this frame: right to centre, then
							// centre to left.
							StartCoroutine(CheckLeftArrowInput());
							StartCoroutine(CheckLeftArrowInput());
						}
					}
					else if (nextPlatform.cellTypeInfo["CellDirection"] == 1) {
						if(nDirIdx == -1) StartCoroutine(CheckRightArrowInput());
						else if(nDirIdx == 1) StartCoroutine(CheckLeftArrowInput());
					}
					else if(nextPlatform.cellTypeInfo["CellDirection"] == 2) {
						if( nDirIdx == -1) {
							StartCoroutine(CheckRightArrowInput());
							StartCoroutine(CheckRightArrowInput());
						}
						else if(nDirIdx == 0) StartCoroutine(CheckRightArrowInput());
					}
				}
			}
			else if(nextPlatform.cellTypeInfo["CellWidth"] == 4 || nextPlatform.cellTypeInfo["CellWidth"] == 5) {
				if(nDirIdx == -1) StartCoroutine(CheckRightArrowInput()); 
				else if(nDirIdx == 1) StartCoroutine(CheckLeftArrowInput());
			}
		}		
		
		
		if(bHoriz){
			if(Mathf.Abs(transform.position.x - swipeP.x) <= 0.001f) {
				bHoriz = false;
				pRotX.y = 0.0f;
				bCollided = false;
				StaticVariables.takeMotorInput = true;
			}
		}
		
		// Picks the segment whose start waypoint lies behind the character in z and whose end lies
		// ahead.
		int i = 0;
		for(; i<9; i++) {
			if((currentWaypoints[i].z - transform.position.z) < 0.0f) {
				if(currentWaypoints[i+1].z - transform.position.z > 0.0f)  {
					curWayPIdx = i;
					curWayP = currentWaypoints[i];
					nextWayP = currentWaypoints[i+1];
					break;
				}
			}
		}
		
		// Wraps from the last waypoint to the first. This applies only when the loop found no
		// segment (i ran to 9) and the previous segment was the last one, 8.
		if (i == 9 && curWayPIdx == 8) {
			curWayPIdx = 9;
			curWayP = currentWaypoints[9];
			nextWayP = currentWaypoints[0];
		}

	}
	
	IEnumerator BlinkingSequence() {
		while (blinkbed) {
			yield return new WaitForSeconds(0.05f);
			
			foreach(var bedObj in bedObjectsRenderers) {
				bedObj.enabled = !bedObj.enabled;
			}
		}

		foreach(var bedObj in bedObjectsRenderers) {
			bedObj.enabled = true;
		}
		
		HUDUpdation.bShowSpeedProgressSlider = false;
	}
	
	/// <summary>
	/// Shifts one lane left only if that lane has waypoints. The target x is the new lane's
	/// waypoint at the current segment, and setting bHoriz hands the slide to LateUpdate. The
	/// animation plays even when no shift happens.
	/// </summary>
	IEnumerator CheckLeftArrowInput() { if (nDirIdx == 0 && curPlatform.fixedWaypointsL != null) {
			nDirIdx = -1; currentWaypoints = limitedWaypointsL;
			swipeP.z = transform.position.z;
			swipeP.y = transform.position.y;
			swipeP.x = currentWaypoints[curWayPIdx].x;			
			pRotY = Quaternion.AngleAxis(-10.0f, Vector3.up);
			bHoriz = true;
		}
		else if (nDirIdx == 1 && curPlatform.fixedWaypoints != null) {
			nDirIdx = 0; currentWaypoints = limitedWaypoints;
			
			swipeP.z = transform.position.z;
			swipeP.y = transform.position.y;
			swipeP.x = currentWaypoints[curWayPIdx].x;			
			pRotY = Quaternion.AngleAxis(-10.0f, Vector3.up);
			bHoriz = true;
		}
		
		if (controller.bedAnim != null) {
			controller.bedAnim.Play("bed@Strafe_Left");
		}		
		
		yield return null;
	}
	
	IEnumerator CheckRightArrowInput() { if (nDirIdx == -1 && curPlatform.fixedWaypoints != null) {
			nDirIdx = 0; currentWaypoints = limitedWaypoints;
			
			swipeP.z = transform.position.z;
			swipeP.y = transform.position.y;
			swipeP.x = currentWaypoints[curWayPIdx].x;
			pRotY = Quaternion.AngleAxis(10.0f, Vector3.up);
			bHoriz = true;
		} 
		else if (nDirIdx == 0 && curPlatform.fixedWaypointsR != null) {
			nDirIdx = 1; currentWaypoints = limitedWaypointsR;
			
			swipeP.z = transform.position.z;
			swipeP.y = transform.position.y;
			swipeP.x = currentWaypoints[curWayPIdx].x;
			pRotY = Quaternion.AngleAxis(10.0f, Vector3.up);
			bHoriz = true;
		}
		
		if (controller.bedAnim != null) {
			controller.bedAnim.Play("bed@Strafe_Right");
		}
		
		yield return null;
	}
}

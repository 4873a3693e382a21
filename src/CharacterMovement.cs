using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives the player along a ten-point path spanning the current and next cell. It tracks distance
/// to switch cells, ramps speed over time, and changes lane on tilt, swipe or arrow keys.
/// </summary>
public class CharacterMovement : Motor 
{
	public CharacterScript2 controller;

	/// <summary>
	/// These are static so CharacterHealth can reset the ramp on damage; every instance shares
	/// them.
	/// </summary>
	public static float fTimerCount = 0.0f;
	public static int nHitTimer = 0;

	/// <summary>
	/// Adds one tick every 0.8 seconds for as long as the coroutine runs, so 10 ticks take 8
	/// seconds.
	/// </summary>
	IEnumerator Timer()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.8f); 
			nHitTimer+=1;
		}
	}

		// Use this for initialization
	void Start () 
	{
	
		controller = GetComponent<CharacterScript2>();
		fAppTime = Time.realtimeSinceStartup;

		//Initialize the movement direction bool variables to false
		isMovedLeft = false;
		isMovedRight = false;

		//Initialize the acceleration to zero as in start
		//our device is in parallel to the surface of table
		accelerationValue = Vector3.zero;

		//Initialize the touch delay timer.
		touchDelay = Time.time + 1.0f;

		//Initialize the initial position of player
		//which is taken when player is at origin in Unity.
		vCPosition = transform.position;

		//Initializing first waypoints set to track player
		//movements on the middle platforms for phase one
		currentWaypoints = limitedWaypoints;
		
		// currentWaypoints refers to the same array as limitedWaypoints, so the per-cell rewrite
		// in Update changes the active path without reassigning it.
		curWayP = currentWaypoints[0];
		nextWayP = currentWaypoints[1];
		
		//Initialize the temporary forward speed 
		//(Mid-plats) as specified from the Unity 
		//inspector
		SpeedFwdTmp = controller.aPhases[controller.nCurPhase].fFwdSpeed;

		//Check for limitint the speed of the player
		//extremities
		SpeedFwdLimitUp = SpeedFwdTmp * 2.0f;
		// Example: fFwdSpeed 10 gives bounds of 20 and 7.
		SpeedFwdLimitDown = SpeedFwdTmp * 0.7f;

		nHitTimer = 0;
		fTimerCount = 0.0f;

		StartCoroutine(Timer());
	}

	//All changes to transform are done in late update
	//than the update
	void LateUpdate () 
	{
	
		//Create quaternion for rotation
		Quaternion rotTo = Quaternion.LookRotation(nextWayP - transform.position);
		//Make y component zero
		rotTo.y = 0.0f;

		//Add a random tilt around the x - axis.
		rotTo.x = pRotX.x + rotTo.x * Random.Range(-1.0f,1.0f);
		
		//Take rotation y component from pRotX
		rotTo.y = pRotX.y;

		// The turning rate scales with forward speed; at speed 0 the rotation holds still.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotTo, Time.deltaTime * SpeedFwd);

		//If player is moving horizontaly. top and down view of player
		//movements
		if(bHoriz)
		{

			//Limit the z component
			//to current z - comp
			transform.rotation = Quaternion.Lerp(transform.rotation, pRotY, Time.deltaTime * SpeedHoriz * 3.0f);
			// y and z follow the player, so the lerp below only moves x toward the target lane.
			swipeP.z = transform.position.z;

			//Limit the y component
			//to current y comp.
			swipeP.y = transform.position.y;
			transform.position = Vector3.Lerp(transform.position, swipeP, Time.deltaTime * SpeedHoriz * 10.0f);
			// Keeping vCPosition.x in step stops sideways motion from adding to fCDistance in
			// Update.
			vCPosition.x = transform.position.x;
		}
		

		if ( StaticVariables.takeMotorInput )
		{


			// Keeps the path parameter at or below 0.475 by pulling it back to 0.45.
			if( t > 0.475f )
				t = .45f;

			// Limit player movement.
			//This will also limit the speed of player
			//so that it doesn't go out of bound.
			transform.position = Spline.MoveOnPath( (Spline.Path)currentWaypoints,
	                                       transform.position,   ref t, SpeedFwd,
	                                       0.0f,            EasingType.linear,
	                                       false,                 false );
		
			vCPosition.x = transform.position.x;

		}
	}

	/// <summary>
	/// Steps run in this order: distance, cell switch, speed ramp, slope easing, waypoint tracking,
	/// then input. fCDistance is bracketed by consecutive fMagDistance values, which must rise
	/// along aCells. On entering a cell, each lane's ten waypoints are rebuilt: 0–4 from this cell
	/// and 5–9 from the next, and a null array keeps the old entries. Obstacles and creeps spawn
	/// three cells ahead, so aCells then needs at least nA+4 entries. The last cell never becomes
	/// current.
	/// </summary>
	void Update()
	{

		//Calculation how far player is advanced
		//in this update - last update
		vCDistance += transform.position - vCPosition;

		//Magnitude of vector (dis between last two updates)
		fCDistance += (transform.position - vCPosition).magnitude;

		//Reset the current position value to last updated position
		//of the game object
		vCPosition =  transform.position;

		//Iterate over all cells in cell array
		for (int nA = 0; nA<controller.aCells.Count-1; nA++)
		{

			//If distance > cell[i] distance and < cell[i+1] distance
			if( fCDistance >= controller.aCells[nA].fMagDistance && fCDistance < controller.aCells[nA+1].fMagDistance )
			{

				//If curPlatform is not having cells type as cell[i] in previous visit,
				//make current platform as cell[i] and advance next platform to (cell[i+1]) in last iteration
				if(curPlatform!=controller.aCells[nA])
				{
					//Cell[i]
					curPlatform				= controller.aCells[nA];

					//Make cells current platform visited
					curPlatform.bVisited	= true;

					//Cell[i+1]
					nextPlatform = controller.aCells[nA+1];

					//nWaypoints - No of way points (10)
					for(int i = 0; i<10; i++)
					{

						//For first 5 iterating 0 - 4 Index
						if( i < 5 )
						{
							//If current platform fixed waypoints aren't null, add them to limited waypoint
							if (curPlatform.fixedWaypoints != null)
								limitedWaypoints[i] 	= curPlatform.fixedWaypoints[i];

							//Same as above for right.
							if (curPlatform.fixedWaypointsR != null)
								limitedWaypointsR[i] 	= curPlatform.fixedWaypointsR[i];

							//Same as above for left.
							if (curPlatform.fixedWaypointsL != null)
								limitedWaypointsL[i] 	= curPlatform.fixedWaypointsL[i];
						}

						//For remaining next 5 iterating 5 - 9
						else if( i >= 5 )
						{
							//If next platform fixed waypoints aren't null add them
							if (nextPlatform.fixedWaypoints != null)
								limitedWaypoints[i] 	= nextPlatform.fixedWaypoints[i-5];

							//Same as above for right.
							if (nextPlatform.fixedWaypointsR != null)
								limitedWaypointsR[i] 	= nextPlatform.fixedWaypointsR[i-5];

							//Same as above for left.
							if (nextPlatform.fixedWaypointsL != null)
								limitedWaypointsL[i] 	= nextPlatform.fixedWaypointsL[i-5];


						}
					}


					//Create obstaclase for current platform + 3
					GetComponent<Obstacles>().CreateObstacles(controller.aCells[nA+3], 
						                                      controller.aPhases[controller.nCurPhase].nObstacles);

					//Creating creeps for current platfrom + 3
					controller.creepSpawn.SpawnCreeps(controller.aCells[nA+3],
						                                 controller.aPhases[controller.nCurPhase].nZombieMin);

				}

				//Update current platform array index to i.
				curPlatform.arrayIndex	= nA;
				// Only the first matching bracket is used.
				break;
			}

		}

		//Creating time factor
		float fTimeFactor = 0.0f;

		// nHitTimer/10 > 1 needs 20 ticks (16 s). From then on it fires at each multiple of 10,
		// and the increment moves it off that multiple so one step runs per multiple, not per
		// frame.
		if ( nHitTimer/10 > 1 && nHitTimer %10 == 0 )
		{
			nHitTimer++;
			if( fTimerCount < 2.0f )
			{
				// Adds 0.2 per step while below 2.0, so the multiplier fTimerCount+1 climbs from
				// 1.2 toward about 3.
				fTimerCount += 0.2f;
			}

			//Calculating speed of player based on time factor.
			//Current speed, and upper and lower limit of speed
			SpeedFwdTmp	= controller.aPhases[controller.nCurPhase].fFwdSpeed * (fTimerCount+1);
			// Example: with fFwdSpeed 10, the first step gives 12 with bounds 24 and 6. The lower
			// bound here is half the base, against 0.7 in Start and CharacterHealth.
			SpeedFwdLimitUp	= controller.aPhases[controller.nCurPhase].fFwdSpeed * 2 * (fTimerCount+1);
			SpeedFwdLimitDown = controller.aPhases[controller.nCurPhase].fFwdSpeed * .5f * (fTimerCount+1);

		}

		//If current platform is type of eMiddleup, eUp3 etc. 
		if( curPlatform.type == eCelltype.eMiddleUpDD ||
		    curPlatform.type == eCelltype.eMiddleUpDR ||
		    curPlatform.type == eCelltype.eLeftUpDD   ||
		    curPlatform.type == eCelltype.eLeftUpDR   ||
		    curPlatform.type == eCelltype.eRightUpDD  ||
		    curPlatform.type == eCelltype.eRightUpDR  ||
		    curPlatform.type == eCelltype.eLeft2Up    ||
		    curPlatform.type == eCelltype.eRight2Up   ||
		    curPlatform.type == eCelltype.eUp3         )
		{

			// On uphill cell types the nose tilts up slightly, and speed eases toward
			// SpeedFwdLimitDown at fFwdDownFactor.
			fTimeFactor = 2.0f;
			pRotX = Quaternion.AngleAxis(fTimeFactor, Vector3.left);

			// One-shot: snaps speed to SpeedFwdTmp once and clears the flag before easing resumes.
			if(StaticVariables.speedAfterSppedMoves)
			{
				SpeedFwd = SpeedFwdTmp;
				StaticVariables.speedAfterSppedMoves = false;	
			}


			SpeedFwd = Mathf.Lerp(SpeedFwd, SpeedFwdLimitDown, Time.deltaTime * controller.aPhases[controller.nCurPhase].fFwdDownFactor);
			Quaternion rotTo = Quaternion.AngleAxis(10f, Vector3.left);
			controller.mainCamera.transform.rotation = Quaternion.Lerp(controller.mainCamera.transform.rotation, rotTo, Time.deltaTime * 5.0f);
			controller.mainCamera.fieldOfView = Mathf.Lerp(controller.mainCamera.fieldOfView, 100, Time.deltaTime * 5.0f);
		}
		//If current platform is type of eMiddleDown, eDown3 etc. 

		else if( curPlatform.type == eCelltype.eMiddleDownDD ||
		         curPlatform.type == eCelltype.eMiddleDownDR ||
		         curPlatform.type == eCelltype.eLeftDownDD   ||
		         curPlatform.type == eCelltype.eLeftDownDR   ||
		         curPlatform.type == eCelltype.eRightDownDD  ||
		         curPlatform.type == eCelltype.eRightDownDR  ||
		         curPlatform.type == eCelltype.eLeft2Down 	 ||
		         curPlatform.type == eCelltype.eRight2Down	 ||
		         curPlatform.type == eCelltype.eDown3         )
		{	
			// On downhill cell types speed eases toward SpeedFwdLimitUp at fFwdUpFactor. The
			// camera's 345 degrees about the left axis equals -15.
			fTimeFactor = -2.0f;
			pRotX = Quaternion.AngleAxis(fTimeFactor, Vector3.left);

			if(StaticVariables.speedAfterSppedMoves)
			{
				SpeedFwd = SpeedFwdTmp;
				StaticVariables.speedAfterSppedMoves = false;	
			}

			SpeedFwd = Mathf.Lerp(SpeedFwd, SpeedFwdLimitUp, Time.deltaTime * controller.aPhases[controller.nCurPhase].fFwdUpFactor);
			Quaternion rotTo = Quaternion.AngleAxis(345f, Vector3.left);
			controller.mainCamera.transform.rotation = Quaternion.Lerp(controller.mainCamera.transform.rotation, rotTo, Time.deltaTime * 5.0f);
			controller.mainCamera.fieldOfView = Mathf.Lerp(controller.mainCamera.fieldOfView, 100, Time.deltaTime * 5.0f);
		}

		else if (curPlatform.type >= eCelltype.eReceptionCorridor)
		{	
			// This relies on eCelltype declaration order: any type at or after eReceptionCorridor
			// not matched above lands here. Speed eases toward a fixed 1.2 and the view widens to
			// 115.
			fTimeFactor = 0f;
			pRotX = Quaternion.AngleAxis(fTimeFactor, Vector3.left);

			if(StaticVariables.speedAfterSppedMoves)
			{
				SpeedFwd = SpeedFwdTmp;
				StaticVariables.speedAfterSppedMoves = false;	
			}

			SpeedFwd = Mathf.Lerp(SpeedFwd, 1.2f, Time.deltaTime*10);
			Quaternion rotTo = Quaternion.AngleAxis(2f, Vector3.left);
			controller.mainCamera.transform.rotation = Quaternion.Lerp(controller.mainCamera.transform.rotation, rotTo, Time.deltaTime * 5.0f);
			controller.mainCamera.fieldOfView = Mathf.Lerp(controller.mainCamera.fieldOfView, 115, Time.deltaTime * 5.0f);
		}
		else
		{
			// On level cells speed eases back toward the ramped SpeedFwdTmp.
			fTimeFactor = 0.0f;
			pRotX = Quaternion.AngleAxis(fTimeFactor, Vector3.left);

			if(StaticVariables.speedAfterSppedMoves)
			{
				SpeedFwd = SpeedFwdTmp;
				StaticVariables.speedAfterSppedMoves = false;	
			}	

			SpeedFwd = Mathf.Lerp(SpeedFwd, SpeedFwdTmp, Time.deltaTime * controller.aPhases[controller.nCurPhase].fFwdTmpFactor);
			Quaternion rotTo = Quaternion.AngleAxis(2f, Vector3.left);
			controller.mainCamera.transform.rotation = Quaternion.Lerp(controller.mainCamera.transform.rotation, rotTo, Time.deltaTime * 5.0f);
			controller.mainCamera.fieldOfView = Mathf.Lerp(controller.mainCamera.fieldOfView, 100, Time.deltaTime * 5.0f);
		}
	
		if(bHoriz)
		{
			// A lane change ends within 0.001 of the target x, and motor input is switched back on
			// here.
			if(Mathf.Abs(transform.position.x - swipeP.x) <= 0.001f)
			{
				bHoriz = false;
				pRotX.y = 0.0f;
				bCollided = false;
				StaticVariables.takeMotorInput = true;
			}
		}

		//Iterating current platform waypoint array to keep track
		//on the previous and next coordinates for player
		int nIdx = 0;
		// Assumes waypoint z rises with index. It picks the segment that starts behind the player
		// and ends ahead; if none matches, curWayP keeps its previous value unless the player has
		// just left the last segment (the wrap below).
		for(nIdx = 0; nIdx<9; nIdx++)
		{
			if(currentWaypoints[nIdx].z - transform.position.z < 0.0f)
			{

				//If nIdx+1 is beyond the z direction i.e. > 0.0f
				if(currentWaypoints[nIdx+1].z - transform.position.z > 0.0f)
				{

					//Update info about current waypoint to current platform
					curWayPIdx = nIdx;
					curWayP = currentWaypoints[nIdx];
					nextWayP = currentWaypoints[nIdx+1];

					//Make it out of the loop
					break;
				}

			}
		}

		//When no segment holds the player and it was last in segment eight, wrap to nine
		if (nIdx == 9 && curWayPIdx == 8)
		{
			curWayPIdx = 9;
			curWayP = currentWaypoints[9];
			nextWayP = currentWaypoints[0];
		}

		//When mouse button is clicked by the player
		if( Input.GetMouseButtonDown(0) )
		{

			//Fire a spell from HERE - Targetted code
			controller.WeaponPrefabRef.Fire ();
		
			// Signal controller->Player Touch Began
			bTouch = true;
			swipeStart = Input.mousePosition;
		}



		if( Input.GetMouseButtonUp(0) )
		{
			bTouch = false;
			swipeEnd = Input.mousePosition; StartCoroutine(CheckSwiping());
		}

		// Tilt and arrow keys are ignored while StaticVariables.takeMotorInput is false. Arrow
		// keys act on release.
		if ( StaticVariables.takeMotorInput )
		{

			//If takeAccelerometerInput is set
			//accelerationValue will get the input values from
			//inbuild accelerometer class of Unity3d
			if (takeAccelerometerInput)
			{
				accelerationValue = Input.acceleration;
				// The body only ends in yield break, so StartCoroutine runs it to completion right
				// here, within this frame.
				StartCoroutine(CheckAccelerometerInput(accelerationValue));
			}

			//Check whether the key up event on left key?
			if(Input.GetKeyUp(KeyCode.LeftArrow))
				StartCoroutine(CheckLeftArrowInput());
			//Check whether the key up event on right key?
			else if(Input.GetKeyUp(KeyCode.RightArrow))
				StartCoroutine(CheckRightArrowInput());
		}
	}


	/// <summary>
	/// Checks the movements on accelerometer.
	///  COrutine parameter (Net Acc values) 
	/// </summary>
	/// <returns>The accelerometer input.</returns>
	IEnumerator CheckAccelerometerInput(Vector3 accelerationValue)
	{
		// A tilt past ±0.2 on x, with z above -0.95, steps one lane. isMovedLeft and isMovedRight
		// latch, so a held tilt moves only once until x returns inside ±0.2.
		Debug.Log("TOTAL ACCELERATION: "+accelerationValue);
		//if Player is not already moved left
		//and x component is less than -0.2 and z component (cos components) greater -0.95f
		//for left movement
		if(!isMovedLeft && accelerationValue.x < -0.2f && accelerationValue.z > -0.95f)
		{


			// Set the bool to true.
			isMovedLeft = true;
			bTouch = false;
			doSwipe = false;

			// Put current phase check
			// Kind of checking the intermediate points
			// between platform one to phase for real
			// playing.
			if(nDirIdx == 0 && curPlatform.fixedWaypointsL!=null)
			{
				// Lanes run -1, 0, 1. A left step from 0 needs the cell's left waypoints and from
				// 1 the middle ones. From -1 nothing moves, but the strafe animation still plays.
				nDirIdx = -1;
				currentWaypoints = limitedWaypointsL;

				//For checking the left and right look!!!
				swipeP.z 		= transform.position.z;
				swipeP.y 		= transform.position.y;
				// The target x is the new lane's point at the current index, so lane arrays must
				// line up index for index.
				swipeP.x		= currentWaypoints[curWayPIdx].x;
				pRotY			= Quaternion.AngleAxis (-2.0f, Vector3.up);
				// bHoriz hands the sideways glide to LateUpdate until Update sees the target x
				// reached.
				bHoriz			= true;


			}
			else if( nDirIdx == 1 && curPlatform.fixedWaypoints!=null )
			{
				nDirIdx = 0;

				currentWaypoints = limitedWaypoints;

				//For checking the left and right look!!!
				swipeP.z 		= transform.position.z;
				swipeP.y 		= transform.position.y;
				swipeP.x		= currentWaypoints[curWayPIdx].x;
				pRotY			= Quaternion.AngleAxis	(-2.0f, 
					Vector3.up);
				bHoriz			= true;
			}

			// If current bed animation component is not null,
			// play bed left animation.
			if(controller.bedAnim != null)
			{
				controller.bedAnim.Play("bed@Strafe_Left");
			}
		}

		// If current player is not moved right
		// and x component is greater 0.2f and 
		// cos component is > -0.95f to make left and right 
		// appropriate control
		else if(!isMovedRight && accelerationValue.x > 0.2f && accelerationValue.z > -0.95f)
		{
			isMovedRight = true;
			bTouch = false;
			doSwipe = false;

			// Put current phase check
			// Kind of checking the intermediate points
			// between platform one to phase for real
			// playing.
			if(nDirIdx == -1 && curPlatform.fixedWaypoints!=null )
			{
				nDirIdx = 0;
				currentWaypoints = limitedWaypoints;

				//For checking the left and right look!!!
				swipeP.z 		= transform.position.z;
				swipeP.y 		= transform.position.y;
				swipeP.x		= currentWaypoints[curWayPIdx].x;
				pRotY			= Quaternion.AngleAxis 	( 2.0f, Vector3.up );
				bHoriz			= true;
			}
			else if( nDirIdx == 0  && curPlatform.fixedWaypointsR!=null )
			{
				// Right steps mirror the left ones: -1 to 0 needs the middle waypoints, and 0 to 1
				// the right ones.
				nDirIdx = 1;
				currentWaypoints = limitedWaypointsR;

				//For checking the left and right look!!!
				swipeP.z 		= transform.position.z;
				swipeP.y 		= transform.position.y;
				swipeP.x		= currentWaypoints[curWayPIdx].x;
				pRotY			= Quaternion.AngleAxis(2.0f, Vector3.up);
				bHoriz			= true;

			}



			// If current bed animation component is not null,
			// play bed right animation.
			if(controller.bedAnim != null)
			{
				controller.bedAnim.Play("bed@Strafe_Right");
			}
		}

		//If moved left and x component is back above -0.2f
		//set moved left value to false
		if(isMovedLeft && accelerationValue.x > -0.2f)
			isMovedLeft = false;

			//If moved right and x component is less tha 0.2 for left set
			//moved right value to false
		else if(isMovedRight && accelerationValue.x < 0.2f)
			isMovedRight = false;
		yield break;
	}

	/// <summary>
	/// A horizontal drag of more than 50 units either way between swipeStart and swipeEnd steps one
	/// lane under the same rules as tilt. Shorter drags do nothing.
	/// </summary>
	IEnumerator CheckSwiping()
	{
		touchDeltaPosition = swipeEnd - swipeStart;

		if (touchDeltaPosition.x < -50f)
		{
			bTouch = false;
			doSwipe = false;
			
			if(nDirIdx == 0 && curPlatform.fixedWaypointsL!=null)
			{
				nDirIdx = -1;
				currentWaypoints = limitedWaypointsL;
				swipeP.z       = transform.position.z;
				swipeP.y       = transform.position.y;
				swipeP.x       = currentWaypoints[curWayPIdx].x;
				pRotY          = Quaternion.AngleAxis(-2.0f, Vector3.up);
				
				bHoriz         = true;
			}
			else if(nDirIdx == 1 && curPlatform.fixedWaypoints!=null )
			{
				nDirIdx = 0;
				currentWaypoints = limitedWaypoints;
				swipeP.z       = transform.position.z;
				swipeP.y       = transform.position.y;
				swipeP.x       = currentWaypoints[curWayPIdx].x;
				pRotY          = Quaternion.AngleAxis(-2.0f, Vector3.up);
				
				bHoriz         = true;
			}
			
			if(controller.bedAnim != null)
			{
				controller.bedAnim.Play("bed@Strafe_Left");
			}
			
		}
		
		if (touchDeltaPosition.x > 50f)
		{

			bTouch = false;
			doSwipe = false;
			
			if(nDirIdx == -1 && curPlatform.fixedWaypoints!=null )
			{
				nDirIdx = 0;
				currentWaypoints = limitedWaypoints;
				swipeP.z       = transform.position.z;
				swipeP.y       = transform.position.y;
				swipeP.x       = currentWaypoints[curWayPIdx].x;
				pRotY          = Quaternion.AngleAxis(2.0f, Vector3.up);
				bHoriz         = true;
			}
			else if(nDirIdx == 0  && curPlatform.fixedWaypointsR!=null )
			{
				nDirIdx = 1;
				currentWaypoints = limitedWaypointsR;
				swipeP.z       = transform.position.z;
				swipeP.y       = transform.position.y;
				swipeP.x       = currentWaypoints[curWayPIdx].x;
				pRotY          = Quaternion.AngleAxis(2.0f, Vector3.up);
				
				bHoriz         = true;
				
			}
			
			if(controller.bedAnim != null)
			{
				controller.bedAnim.Play("bed@Strafe_Right");
			}
			
		}
		
		yield break;
	}

	/// <summary>
	/// Coroutine - Checks the left key input.
	/// </summary>
	/// <returns>The left key input.</returns>
	IEnumerator CheckLeftArrowInput()
	{


		// Put current phase check
		// Kind of checking the intermediate points
		// between platform one to phase for real
		// playing.
		if(nDirIdx == 0 && curPlatform.fixedWaypointsL!=null)
		{
			nDirIdx = -1;
			
			currentWaypoints = limitedWaypointsL;

			//For checking the left and right look!!!
			swipeP.z 		= transform.position.z;
			swipeP.y 		= transform.position.y;
			swipeP.x		= currentWaypoints[curWayPIdx].x;
			pRotY			= Quaternion.AngleAxis (-2.0f, Vector3.up);

			bHoriz			= true;
		}
		else if( nDirIdx == 1 && curPlatform.fixedWaypoints!=null )
		{
			nDirIdx = 0;
			currentWaypoints = limitedWaypoints;

			//For checking the left and right look!!!
			swipeP.z    = transform.position.z;
			swipeP.y    = transform.position.y;
			swipeP.x    = currentWaypoints[curWayPIdx].x;
			pRotY       = Quaternion.AngleAxis(-2.0f, Vector3.up);

			bHoriz      = true;
		}

		// If current bed animation component is not null,
		// play bed left animation.
		if(controller.bedAnim != null)
		{
			controller.bedAnim.Play("bed@Strafe_Left");
		}

		yield break;
	}

	/// <summary>
	/// Coroutine - Checks the right key input.
	/// </summary>
	/// <returns>The right key input.</returns>
	IEnumerator CheckRightArrowInput()
	{
		// Put current phase check
		// Kind of checking the intermediate points
		// between platform one to phase for real
		// playing.
		if(nDirIdx == -1 && curPlatform.fixedWaypoints!=null )
		{

			nDirIdx = 0;

			currentWaypoints = limitedWaypoints;

			//For checking the left and right look!!!
			swipeP.z    = transform.position.z;
			swipeP.y    = transform.position.y;
			swipeP.x    = currentWaypoints[curWayPIdx].x;
			pRotY       = Quaternion.AngleAxis(2.0f, Vector3.up);

			bHoriz      = true;
		}
		else if( nDirIdx == 0  && curPlatform.fixedWaypointsR!=null )
		{
			nDirIdx             = 1;
			currentWaypoints    = limitedWaypointsR;

			//For checking the left and right look!!!
			swipeP.z            = transform.position.z;
			swipeP.y            = transform.position.y;
			swipeP.x            = currentWaypoints[curWayPIdx].x;
			pRotY               = Quaternion.AngleAxis(2.0f, Vector3.up);
			bHoriz              = true;
		}

		// If current bed animation component is not null,
		// play bed right animation.
		if(controller.bedAnim != null)
		{
			controller.bedAnim.Play("bed@Strafe_Right");
		}

		yield break;
	}
}

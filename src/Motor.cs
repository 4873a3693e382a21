using UnityEngine;

/// <summary>
/// Movement state that CharacterMovement drives and other scripts read and set.
/// </summary>
public class Motor : MonoBehaviour 
{
	public float fAppTime, t;

	public bool bCollided;					// Whether the zombie should collide or not
	public bool bHoriz;
	public int curWayPIdx 		= 0;
	public Vector3 curWayP 		= Vector3.zero;
	public Vector3 nextWayP 	= Vector3.zero;
	/// <summary>
	/// Lane index: -1 left, 0 middle, 1 right. It must match the array currentWaypoints refers to.
	/// </summary>
	public int nDirIdx 			= 0;
	public cCell curPlatform;
	public cCell nextPlatform;
	public float SpeedFwd, SpeedHoriz, SpeedFwdTmp, SpeedFwdLimitUp, SpeedFwdLimitDown;
	public float fCDistance;
	public bool bTouch;
	public Vector2 touchDeltaPosition;
	public Vector2 swipeStart, swipeEnd;
	public bool doSwipe;

	public bool takeAccelerometerInput;		// If meant for iOS applications
	public float touchDelay;
	public bool isMovedLeft;				// Bool to detect whether the player has moved left
	public bool isMovedRight;				// Bool to detect whether the player has moved right
	public Vector3 accelerationValue;		// Vector 3 to set acceleration value
	public float endOfFrameAccVal;

	public Vector3 swipeP = Vector3.zero;
	public Quaternion pRotX = new Quaternion();
	public Quaternion pRotY = new Quaternion();

	/// <summary>
	/// Length 10 is assumed: Update writes indices 0–9 and the segment search reads up to index 9.
	/// </summary>
	public Vector3[] limitedWaypoints		= new Vector3[10];		// Limited way points
	public Vector3[] limitedWaypointsR		= new Vector3[10];		// Right Limited waypoints
	public Vector3[] limitedWaypointsL		= new Vector3[10];		// Left Limited waypoints

	public Vector3[] currentWaypoints		= new Vector3[10];		// current Way points
	public Vector3 vCDistance 				= new Vector3();		// Init custom distance
	public Vector3 vCPosition				= new Vector3();		// Current position
}

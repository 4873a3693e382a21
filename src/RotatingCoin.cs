using UnityEngine;

public class RotatingCoin : MonoBehaviour 
{
	public Animation animationRef;
	public float speed=2.0f;
	
    void Update()
    {
        transform.RotateAround(transform.position,transform.up,Time.deltaTime * -90 *speed);
    }
}

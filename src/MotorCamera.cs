/*
 * Drives a follow camera for the object tagged "Player", found in Start, which also sets flag so
 * that follow runs. Each frame it eases the camera's yaw toward the target's yaw plus backAngle
 * and its pitch toward the target's pitch plus Angle. It then places the camera behind a point
 * height units above the target, at most distance away. The static mee holds the most recently
 * started instance.
 */
using UnityEngine;

public class MotorCamera : MonoBehaviour {
	public float smooth = 0.3f;
	public Transform target;
	public float distance = 5f;
	public float height = 5f;
	public float Angle = 20f;
	public Transform[] cameraSwitchView;
	private float yVelocity = 0.0f;
	private float xVelocity = 0.0f;
	private float backAngle = 0.0f;
	public bool flag=false;
	
	public GameObject CamPosObj;
	public GameObject playerpos;
	public LayerMask lineOfSightMask = 0;
	public static MotorCamera mee;

	void Start () 
	{
		mee=this;
		target = GameObject.FindWithTag ("Player").transform;
		flag=true;
	}
	
	void Update()
	{
		follow ();
	}

	void follow()
     { 
		if (flag) 
        {
			if (target) 
            {
				// SmoothDampAngle handles the wrap at 360 degrees, and yVelocity/xVelocity carry
				// the damping state from frame to frame; smooth is roughly the time taken to catch
				// up.
				float yAngle = Mathf.SmoothDampAngle (transform.eulerAngles.y, target.eulerAngles.y + backAngle, ref yVelocity, smooth);
				float xAngle = Mathf.SmoothDampAngle (transform.eulerAngles.x, target.eulerAngles.x + Angle, ref xVelocity, smooth);
				Vector3 position = target.position;
				position += Quaternion.Euler (0, yAngle, 0) * new Vector3 (0, 0, distance);
				transform.rotation = Quaternion.Euler (xAngle, yAngle, 0);
				Vector3 direction = transform.rotation * -Vector3.forward;
				// The camera's backward vector is cast from the raised pivot; with the default
				// mask of 0 no layers are tested, so the full distance is always used.
				float targetDistance = AdjustLineOfSight (target.position + new Vector3 (0, height, 0), direction);
				transform.position = target.position + new Vector3 (0, height, 0) + direction * targetDistance;
			}
		}
	}
	void Example()
	{
	}
	
	float AdjustLineOfSight( Vector3 target, Vector3 direction)
	{
		RaycastHit hit;
		// Example: with distance 5 and a hit at 3.2, the camera sits 3.2 units back, in front of
		// the blocking collider.
		if( Physics.Raycast(target, direction, out hit , distance, lineOfSightMask.value)) 
			return hit.distance;
		else return distance;
	}
	
	void OnGUI()
	{
	}

}

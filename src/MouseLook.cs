/*
 * Rotates its object from mouse movement each frame, turning yaw, pitch or both as chosen by axes,
 * with pitch clamped to a range.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {

	
	public enum RotationAxes{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
	public RotationAxes axes = RotationAxes.MouseXAndY;
	
	public float sensitivityX = 0.1f;
	public float sensitivityY =  0.1f;
	
	public float minimumX = -0.01f;
	public float maximumX = 0.01f;
	
	public float minimumY = -0.01f;
	public float maximumY =  0.01f;
	
	/// <summary>
	/// Pitch is accumulated here instead of being read back from the transform, so clamping works
	/// on a signed value rather than a 0–360 Euler angle.
	/// </summary>
	float rotationY = 0.0f;
	
	void Update ()
	{
		if (axes == RotationAxes.MouseXAndY)
		{
	        
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
		
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);

		}
		else if (axes == RotationAxes.MouseX)
		{
			// Yaw in this mode is a relative, unclamped turn about the local y axis.
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
	
	void Start ()
	{
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
}

using UnityEngine;

public class LoockToCamera : MonoBehaviour
{
    public Transform mainCamera;

    void Start ()
	{
		
	}// Start ()
	
	void Update ()
	{
        // Turns the object toward the camera every frame, so it keeps facing it as either one
        // moves.
        transform.LookAt(mainCamera.position);
    }// Update ()
}// class LoockToCamera : MonoBehaviour

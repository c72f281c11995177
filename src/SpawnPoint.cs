/*
 * Moves the player object to preset transforms: awake at startup, any entry of importantPoints on
 * request, or a camera point that first saves the current pose so SetLastPoint can return to it.
 */
using UnityEngine;

//player spawn point, and camera points
public class SpawnPoint : MonoBehaviour {

	public Transform awake;
	public Transform[] importantPoints;
	Vector3 lastPostion;
	Quaternion lastCamPos;

	void Awake() {
		transform.position = awake.position;
	}

	//transform to any point
	public void SetPosition (int numOfPoint) {
		GetComponent<MovingSound>().isMoving = false;
		GetComponent<MovingSound>().isRunning = false;
		transform.position = importantPoints[numOfPoint].transform.position;
		transform.rotation = importantPoints[numOfPoint].transform.rotation;

	}

	//set animation camera points, its just moving anim target
	public void SetAnimationCameraPoint(int numOfPoint) {
		lastPostion = transform.position;
		lastCamPos = transform.rotation;

		transform.position = importantPoints[numOfPoint].transform.position;
		transform.rotation = importantPoints[numOfPoint].transform.rotation;

		// GetComponentsInChildren puts the point's own Transform at index 0, so camPos[1] is its
		// first child. That child's local rotation is copied to every camera under this object.
		Transform[] camPos = importantPoints [numOfPoint].GetComponentsInChildren<Transform> ();

		Camera[] moveTargetCams = GetComponentsInChildren<Camera> ();
		foreach (Camera moveTargetCam in moveTargetCams) {

			moveTargetCam.transform.localRotation = camPos[1].localRotation;
		}
		
	}

	//transform to recent point
	public void SetLastPoint () {
		transform.position = lastPostion;
		transform.rotation = lastCamPos;
	}
}

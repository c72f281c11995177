/*
 * Plays footstep sounds matching the ground. Each frame it casts a 1-unit ray down, picks a clip
 * set by the collider's tag, and playSound starts or stops a clip through SoundControl based on
 * horizontal speed. isMoving and isRunning latch, so a clip starts once per state change, and
 * updateSound clears them on a surface change so the new clip starts next frame.
 */
using UnityEngine;

public class MovingSound : MonoBehaviour {
	private SoundControl soundControl;

	public AudioClip[] metalWalk;
	public AudioClip[] defaultWalk;
	public AudioClip[] carpetWalk;

	private Vector2 horizontalMove = new Vector2();

	private RaycastHit hit;
	private Ray ray;
	private Vector3 displacement;
	
	private Collider cacheCollider;
	public bool isMoving;
	public bool isRunning;

	/// <summary>
	/// Blocks starting new clips but not stopping them.
	/// </summary>
	public bool isActive = true;

	void Start()
	{
		soundControl = GetComponent<SoundControl>();
	}
	
	void Update () {
		ray = new Ray(transform.position, Vector3.down);
		
		// With no ground within 1 unit, nothing changes and the current sound continues.
		if(Physics.Raycast(ray, out hit, 1.00f)) {
			// The first hit seeds the cache, so the comparisons below never read null.
			if(cacheCollider == null)
			{
				cacheCollider = hit.collider;
			}
			if(hit.collider.tag == "metalSound") {
				playSound(metalWalk);
				
				if(hit.collider != cacheCollider) {
					updateSound();
				}
			} else if(hit.collider.tag == "carpetSound") {
				playSound(carpetWalk);	

				if(hit.collider != cacheCollider) {
					updateSound();
				}
			} else {
				playSound(defaultWalk);
				// Resets only if the colliders differ, neither is on layer 8 and the tags differ,
				// so moving between two untagged floors keeps the current clip.
				if(hit.collider != cacheCollider && hit.transform.gameObject.layer != 8 && cacheCollider.transform.gameObject.layer != 8 && hit.collider.tag != cacheCollider.tag) {
					updateSound();
				}	
			}

			// Set after the comparisons so that the next frame tests against this frame's ground.
			cacheCollider = hit.collider;

		} else {
		}
	}
	
	bool isCharMove() {
		Vector3 velocity =  gameObject.GetComponent<CharacterMotor>().movement.velocity;
		horizontalMove.x = velocity.x;
		horizontalMove.y = velocity.z;
		
        // Walking means a horizontal speed over 1 and under 4. For example, velocity (3, 0, 2)
        // gives about 3.6, so walking, while (3, 0, 3) gives about 4.24, so running.
        return horizontalMove.magnitude > 1f && horizontalMove.magnitude < 4f;
	}
	
	bool isCharRun() {
		Vector3 velocity =  gameObject.GetComponent<CharacterMotor>().movement.velocity;
		horizontalMove.x = velocity.x;
		horizontalMove.y = velocity.z;
		
		return horizontalMove.magnitude >= 4f;
	}
	
	void playSound(AudioClip[] audio) {
		// The branches run in order. When speeding up from a walk to a run, the first frame stops
		// the walk clip and clears isMoving, and the next frame starts the run clip.
		if(isCharMove() && !isMoving && isActive) {
            soundControl.PlayHeroSound(audio[0], 0.2f);
			isMoving = true;
		} else if(!isCharMove() && isMoving) {
			soundControl.StopHeroSound();
			isMoving = false;
		} else if(isCharRun() && !isRunning && isActive) {
			// A single-clip array reuses clip 0 for running; the array must not be empty.
			if(audio.Length < 2)
			{
                soundControl.PlayHeroSound(audio[0], 0.2f);
			} else
			{
                soundControl.PlayHeroSound(audio[1], 0.2f);
			}
			isRunning = true;
		} else if(!isCharRun() && isRunning) {
			soundControl.StopHeroSound();
			isRunning = false;
			isMoving = false;
		}
	}
	
	void updateSound() {
		// Clearing both latches makes the next playSound call start the new surface's clip.
		isMoving = false;
		isRunning = false;
	}
}

/*
 * Stand-in for the standard assets that the game's scripts use: MouseLook and CharacterMotor as
 * small working replacements, Blur and DepthOfField as image effects that only hold enabled.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public static float sensitivityX = 15f;
	public static float sensitivityY = 15f;

	// Turns the transform by the mouse axes while enabled.
	void Update()
	{
		transform.Rotate(-Input.GetAxis("Mouse Y") * sensitivityY, Input.GetAxis("Mouse X") * sensitivityX, 0f);
	}
}

public class CharacterMotorMovement
{
	public Vector3 velocity;
}

public class CharacterMotor : MonoBehaviour
{
	// Half an axis walks (3 m/s) and a full axis runs (6 m/s), by MovingSound's thresholds.
	public float speed = 6f;
	public CharacterMotorMovement movement = new CharacterMotorMovement();

	void Update()
	{
		movement.velocity = transform.rotation * new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical")) * speed;
		transform.position = transform.position + movement.velocity * Time.deltaTime;
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class Blur : MonoBehaviour
	{
	}
}

namespace UnityStandardAssets.CinematicEffects
{
	public class DepthOfField : MonoBehaviour
	{
	}
}

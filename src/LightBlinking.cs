/*
 * Flickers a Light by adding a random step in [-5, 5] to its intensity, clamped to [0, 1], after
 * random pauses of up to 0.3 s, starting 1 s after Start. Since the step is so wide, only about
 * one step in ten lands strictly between 0 and 1.
 */
using UnityEngine;

public class LightBlinking : MonoBehaviour
{
	private float randNmbr;
	private float randTime;

	void Start()
	{
		randTime = 1.0f;
	}

	void Update()
	{
		randTime -= Time.deltaTime;

		if(randTime < 0.0f) {
			blinkLight();
		}
	}

	void sparcles() {

	}

	void blinkLight() {
		randNmbr = Random.Range(-5.0f, 5.0f);

		GetComponent<Light>().intensity += randNmbr;
        
        if(GetComponent<Light>().intensity > 1.0f) {
			GetComponent<Light>().intensity = 1.0f;
		}

		if(GetComponent<Light>().intensity < 0.0f) {
			GetComponent<Light>().intensity = 0.0f;
		}

		randTime = Random.Range(0.0f,  0.3f);
	}
}

/*
 * Flickers a Light2D every 0.1 seconds by picking a radius between 0.5 below the current one and
 * the starting radius, and holds the light's rotation at zero.
 */
using UnityEngine;
using System.Collections;

public class RealisticLightLogic : MonoBehaviour {
	public Light2D light;
	// Use this for initialization
	void Start () {
		StartCoroutine (Realistic());
	}
	IEnumerator Realistic(){
		float radius = light.LightRadius;
		while (true) {
			light.LightRadius=Random.Range(light.LightRadius-0.5f,radius);
			yield return new WaitForSeconds(0.1f);
		}
	}
	void Update () {
		light.transform.eulerAngles=Vector3.zero;
	}
}

using UnityEngine;

/// <summary>
/// Forces world rotation to zero every frame, keeping the object upright.
/// </summary>
public class ResetRotatio : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        transform.eulerAngles = Vector3.zero;
	}
}

using UnityEngine;

public class rotateObject : MonoBehaviour {

	public float rotationSpeedZ;

	// Update is called once per frame
	void Update () {
		// rotationSpeedZ is degrees per second; scaling by deltaTime keeps speed independent of
		// frame rate.
		transform.Rotate( new Vector3(0f, 0f, rotationSpeedZ) * Time.deltaTime);
	}
}

using UnityEngine;

public class Rotate : MonoBehaviour {

	public float speed;
	
	// Update is called once per frame
	void Update () {
		// Speed is in degrees per second around z.
		transform.Rotate (new Vector3 (0f, 0f, Time.deltaTime * speed));
	}
}

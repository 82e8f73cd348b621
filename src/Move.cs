/*
 * Moves the object each frame by its velocity scaled by frame time.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	[SerializeField]
	private Vector2 velocity;

	private void Update() {
		transform.Translate (velocity * Time.deltaTime);
	}
}

/*
 * Zooms an orthographic camera out, 0.25 units per frame, until every Node found at Start sits
 * over 50 pixels inside each screen edge.
 */
using UnityEngine;
using System.Collections.Generic;


public class CameraResize : MonoBehaviour {

	private List<Transform> nodes;

	void Start () {
		nodes = new List<Transform> ();
		foreach (Node node in FindObjectsOfType<Node> ()) {
			nodes.Add (node.transform);
		}
	}
	

	void Update () {
		if (!AllNodesVisible ()) {
			GetComponent<Camera> ().orthographicSize += 0.25f;
		}
	}

	private bool AllNodesVisible() {
		
		foreach (Transform point in nodes) {
			Vector2 pointOnScreen = GetComponent<Camera> ().WorldToScreenPoint (point.position);

			// With pixelWidth 800, x must lie strictly between 50 and 750, or the camera keeps
			// growing.
			if (pointOnScreen.x <= 50 || pointOnScreen.y <= 50 || 
				pointOnScreen.x >= GetComponent<Camera> ().pixelWidth - 50 ||
				pointOnScreen.y >= GetComponent<Camera> ().pixelHeight - 50)
			{
				return false;
			}
		}
		
		return true;
	}
}

/*
 * A clickable graph vertex that shows its limit through the Counter on its first child and draws a
 * stretched connector sprite to each listed neighbour. Hovering or clicking reacts only while not
 * paused and only when this node appears in the neighbour list of the player's current node, so
 * links can be one-way.
 */
using UnityEngine;

public class Node : MonoBehaviour {

	[SerializeField]
	private Object connector;
	public int limit;

	private GameObject player;
	[SerializeField]
	private Node[] neighbours;

	private void Start() {
		
		player = GameObject.Find ("Player");
		transform.GetChild (0).GetComponent<Counter> ().SetValue (this.limit);

		foreach (Node neighbour in neighbours) {

			float angle = Vector2.Angle (Vector2.right, neighbour.transform.position - transform.position);

			GameObject connection = Instantiate (
				connector, 
				(transform.position + neighbour.transform.position) / 2, 
				Quaternion.Euler(0f, 0f, (transform.position.y > neighbour.transform.position.y) ? -angle : angle)
			) as GameObject;

			connection.GetComponent<SpriteRenderer> ().size = new Vector2 (
				Vector2.Distance(transform.position, neighbour.transform.position), 0.28f
			);

			// When the link is mutual, each end draws its own connector with opposite up axes, so
			// shifting both 0.16 along local up sets them 0.32 apart.
			if (IsNeighbourOf (neighbour))
				connection.transform.Translate (Vector2.up * 0.16f);
		}
	}

	private void OnMouseEnter() {
		if (PauseController.paused == false && IsNeighbourOf(player.GetComponent<Player>().node)) {
			GetComponent<SpriteRenderer> ().color = Color.yellow;
		}
	}

	private void OnMouseExit() {
		GetComponent<SpriteRenderer>().color = Color.white;
	}

	private void OnMouseDown() {
		if (PauseController.paused == false && IsNeighbourOf(player.GetComponent<Player>().node)) {
			player.GetComponent<Player>().MoveTo(this);
		}
	}

	private bool IsNeighbourOf(Node node) {
		foreach (Node neighbour in node.neighbours) {
			if (neighbour == this)
				return true;
		}

		return false;
	}
}

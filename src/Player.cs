using UnityEngine;

public class Player : MonoBehaviour {

	public Node node;

	void Start () {
		UIController.Initialise ();
		PauseController.Initialise ();
	}

	/// <summary>Steps onto the node, spending one entry: below zero the level is lost, all at zero won.</summary>
	public void MoveTo(Node node) {
		this.node = node;
		transform.position = node.transform.position;
		node.limit--;
		node.transform.GetChild (0).GetComponent<Counter> ().SetValue (node.limit);

		UIController ui = GameObject.Find ("Level Canvas").GetComponent<UIController> ();
		if (node.limit < 0) {
			ui.ShowLose ();
			return;
		}

		foreach (Node other in FindObjectsOfType<Node> ()) {
			if (other.limit != 0)
				return;
		}

		ui.ShowWin ();
	}
}

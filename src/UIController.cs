/*
 * Spawns the level canvas once from Resources, keeping it hidden until a result is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour {

	public static void Initialise() {
		if (GameObject.Find ("Level Canvas") == null) {
			Instantiate (
				Resources.Load ("Level Canvas"),
				Vector3.zero,
				Quaternion.identity
			).name = "Level Canvas";
		}
	}

	private void Start() {
		GetComponent<Canvas>().enabled = false;
	}

	/// <summary>
	/// Destroys the Lose child first, so only the Win content remains visible when the canvas
	/// appears.
	/// </summary>
	public void ShowWin() {
		Destroy (transform.Find ("Lose").gameObject);
		GetComponent<Canvas> ().enabled = true;
	}

	public void ShowLose() {
		Destroy (transform.Find ("Win").gameObject);
		GetComponent<Canvas> ().enabled = true;
	}
}

/*
 * Spawns the pause canvas once per scene and holds a static paused flag that Node checks before
 * reacting to the mouse.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseController : MonoBehaviour {

	private static int latestLevel;
	public static bool paused;

	public static void Initialise() {
		if (GameObject.Find ("Pause Canvas") == null) {
			paused = false;
			GameObject pauseCanvas = Instantiate (
				Resources.Load ("Pause Canvas"),
				Vector3.zero,
				Quaternion.identity
			) as GameObject;
			pauseCanvas.name = "Pause Canvas";


			// latestLevel is static, so it keeps the highest build index reached across scene
			// loads in one run.
			latestLevel = Mathf.Max (latestLevel, SceneManager.GetActiveScene ().buildIndex);
			// Reaching level 3 then returning to 2 keeps latestLevel at 3, so the button at child
			// index 2 stays usable. On scene 1, the button at child index 3 is disabled.
			if (latestLevel <= SceneManager.GetActiveScene ().buildIndex)
				pauseCanvas.transform.GetChild (0).GetChild (0).GetChild (2).GetComponent<Button>().interactable = false;

			if (SceneManager.GetActiveScene ().buildIndex == 1)
				pauseCanvas.transform.GetChild (0).GetChild (0).GetChild (3).GetComponent<Button>().interactable = false;
		}
	}

	public void Pause() {
		paused = true;
		GetComponent<Canvas> ().enabled = true;
	}

	public void UnPause() {
		paused = false;
		GetComponent<Canvas> ().enabled = false;
	}

	public void NextLevel() {
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex + 1);
	}

	public void PreviousLevel() {
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex - 1);
	}

	public void LoadMenu() {
		SceneManager.LoadScene (0);
	}
}

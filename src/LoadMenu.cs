using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Scene 0 is the menu; any scene with this script forwards straight there.
		SceneManager.LoadScene (0);
	}
}

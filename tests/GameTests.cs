/*
 * Drives the game through Program.Main as scripted clicks that start from the menu's Play, then
 * checks the one-line text from Program.Describe or reads Engine.scene directly. Each Play reloads
 * scene 0, so objects never carry over between calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so the tests take the one scene in turn; only Scenes reaches level 2.
public class GameTests {

	static string Play (params string[] steps) {
		Program.Main (["Menu.Play", .. steps]);
		return Program.Describe ();
	}

	/// <summary>
	/// Buttons are counted in scene-list order, so the index depends on the order objects are
	/// created.
	/// </summary>
	static bool Offered (int button) => Object.FindObjectsOfType<Button> ()[button].interactable;

	[Fact]
	public void Frames () {
		Play ();
		var links = Engine.scene.FindAll (o => o.name == "Connector").ConvertAll (o => o.transform);
		// Node 1 (0, 0) to 2 (4, 2) runs both ways, so is nudged 0.16 across; 2 to 3 runs down.
		Assert.Equal ("4: 26.57 1.93 4.47, -26.57", $"{links.Count}: {links[0].rotation.z:0.##} {links[0].position.x:0.##} {links[0].GetComponent<SpriteRenderer> ().size.x:0.##}, {links[1].rotation.z:0.##}");
		Engine.Frame (0.1f);
		Assert.EndsWith ("camera 1.5, block (0.2, 0.02) turned 18 alpha 0.4", Program.Describe ());
		for (int i = 0; i < 20; i++)
			Engine.Frame (0.1f);
		// Node 1, 4 units left of the camera, is inside once 400 - 1200 / size > 50.
		Assert.Contains ("camera 3.5,", Program.Describe ());
	}

	[Fact]
	public void Scenes () {
		Play ();
		Assert.False (Offered (2) || Offered (3));
		Assert.StartsWith ("scene 1", Play ("Pause Canvas.NextLevel", "Pause Canvas.PreviousLevel"));
		// Reaching level 2 in the previous Play unlocks it, and that survives Main reloading scene
		// 0.
		Assert.True (Offered (2));
		Assert.Equal ("scene 0", Play ("Pause Canvas.LoadMenu"));
		SceneManager.LoadScene (3);
		Engine.Frame (0.1f);
		Assert.Equal ("scene 0", Program.Describe ());
	}

	[Fact]
	public void Reachable () {
		// Node 1 links only to Node 2, so hovering Node 3 lights nothing and clicking it leaves
		// the player in place.
		Assert.Contains ("Node 2 1 lit, Node 3 1, on Node 1", Play ("Node 2.OnMouseEnter", "Node 3.OnMouseEnter", "Node 3.OnMouseDown"));
		Assert.Contains ("Node 2 1, ", Play ("Node 2.OnMouseEnter", "Node 2.OnMouseExit"));
	}

	[Fact]
	public void Win () {
		Assert.Contains ("level hidden", Play ("Node 2.OnMouseDown", "Node 3.OnMouseDown"));
		UIController.Initialise ();
		Assert.Single (Engine.scene, o => o.name == "Level Canvas");
		// After Node 2, Node 3 and Node 1, each limit is 0, because the player started on Node 1
		// without spending it.
		Assert.Contains ("Node 3 0, on Node 1, level Win,", Play ("Node 2.OnMouseDown", "Node 3.OnMouseDown", "Node 1.OnMouseDown"));
	}

	[Fact]
	public void Lose () {
		// Node 2's second entry takes its limit from 0 to -1.
		Assert.Contains ("Node 2 dead, Node 3 1, on Node 2, level Lose,", Play ("Node 2.OnMouseDown", "Node 1.OnMouseDown", "Node 2.OnMouseDown"));
	}

	[Fact]
	public void Paused () {
		Assert.Contains ("Node 2 1, Node 3 1, on Node 1", Play ("Pause Canvas.Pause", "Node 2.OnMouseEnter", "Node 2.OnMouseDown"));
		Assert.Contains ("Node 2 0 lit, Node 3 1, on Node 2", Play ("Pause Canvas.Pause", "Pause Canvas.UnPause", "Node 2.OnMouseEnter", "Node 2.OnMouseDown"));
	}
}

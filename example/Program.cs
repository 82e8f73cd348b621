// The start, in the engine's part: it sends each step "OBJECT.MESSAGE" as a click, and prints.
using UnityEngine;
using UnityEngine.SceneManagement;

public class Program {

	/// <summary>Builds scene 0, the menu; 1 and 2, a level of three and four nodes; 3, the end.</summary>
	public static void Build (int index) {
		if (index == 0)
			new GameObject ("Menu").AddComponent<Menu> ();
		if (index == 3)
			new GameObject ("End").AddComponent<LoadMenu> ();
		// Scenes 0 and 3 stop here; only 1 and 2 go on to build nodes.
		if (index % 3 == 0)
			return;

		Node[] nodes = new Node[index + 2];
		for (int i = 0; i < nodes.Length; i++) {
			nodes[i] = new GameObject ("Node " + (i + 1)).AddComponent<SpriteRenderer> ().gameObject.AddComponent<Node> ();
			// Nodes sit 4 apart on x and alternate between y 0 and 2, giving (0, 0), (4, 2), (8,
			// 0), (12, 2).
			nodes[i].transform.position = new Vector3 (4 * i, 2 * (i % 2), 0);
			nodes[i].limit = 1;
			nodes[i].Set ("connector", Resources.Load ("Connector"));
			// The counter is parented here as the node's first child, the child 0 that Describe
			// and Player.MoveTo read.
			Counter counter = new GameObject ("Counter").AddComponent<SpriteRenderer> ().gameObject.AddComponent<Counter> ();
			counter.transform.SetParent (nodes[i].transform);
			// Describe prints the counter sprite's name, so these names are the text shown for
			// each count.
			counter.Set ("sprites", new[] { new Sprite { name = "0" }, new Sprite { name = "1" } });
			counter.Set ("deadSprite", new Sprite { name = "dead" });
		}
		// Each node links on to the next, the last round to the first; Node 2 also back to Node 1.
		for (int i = 0; i < nodes.Length; i++)
			nodes[i].Set ("neighbours", i == 1 ? new[] { nodes[2], nodes[0] } : new[] { nodes[(i + 1) % nodes.Length] });

		// The player starts on Node 1 without MoveTo, so Node 1 keeps its limit of 1 until entered
		// again.
		new GameObject ("Player").AddComponent<Player> ().node = nodes[0];
		// x = 2 * length - 2 is the middle of the row: with 3 nodes spanning 0 to 8 it is 4.
		new GameObject ("Camera").AddComponent<Camera> ().gameObject.AddComponent<CameraResize> ().transform.position = new Vector3 (2 * nodes.Length - 2, 1, 0);
		GameObject block = new GameObject ("Block");
		block.AddComponent<SpriteRenderer> ();
		block.AddComponent<Move> ().Set ("velocity", new Vector2 (1, 0));
		block.AddComponent<Rotate> ().speed = 90;
		block.AddComponent<Fader> ();
	}

	/// <summary>The scene in a line.</summary>
	public static string Describe () {
		string line = "scene " + SceneManager.GetActiveScene ().buildIndex;
		// A node counts as lit when its renderer's blue is below 1, as with the stub's yellow.
		foreach (Node node in Object.FindObjectsOfType<Node> ())
			line += $", {node.gameObject.name} {node.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite.name}" + (node.GetComponent<SpriteRenderer> ().color.b < 1 ? " lit" : "");
		GameObject player = GameObject.Find ("Player");
		// The menu and end scenes have no player, so Level Canvas and Block are looked up only
		// when one exists.
		if (player == null)
			return line;
		Transform canvas = GameObject.Find ("Level Canvas").transform, block = GameObject.Find ("Block").transform;
		return line + $", on {player.GetComponent<Player> ().node.gameObject.name}, level "
			+ (canvas.GetComponent<Canvas> ().enabled ? string.Join (" ", canvas.children.ConvertAll (panel => panel.gameObject.name)) : "hidden")
			+ $", paused {PauseController.paused}, camera {GameObject.Find ("Camera").GetComponent<Camera> ().orthographicSize}"
			+ $", block ({block.position.x:0.##}, {block.position.y:0.##}) turned {block.rotation.z} alpha {block.GetComponent<SpriteRenderer> ().color.a:0.##}";
	}

	public static void Main (string[] steps) {
		// This must be set before loading, since LoadScene calls Engine.build straight away.
		Engine.build = Build;
		SceneManager.LoadScene (0);
		// One frame runs Start on every object before the first step.
		Engine.Frame (0.1f);
		foreach (string step in steps) {
			// "Pause Canvas.NextLevel" sends NextLevel to the object named Pause Canvas; a step
			// with no dot is both the name and the message.
			string[] parts = step.Split ('.');
			GameObject target = GameObject.Find (parts[0]);
			target?.SendMessage (parts[^1]);
			if (target != null)
				Engine.Frame (0.1f);
			System.Console.WriteLine (step + ": " + (target == null ? "no such object, skipped" : Describe ()));
		}
	}
}

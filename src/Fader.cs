using UnityEngine;

public class Fader : MonoBehaviour {

	private Color source;
	private Color destination;

	[SerializeField]
	private float period = 1f;

	// Use this for initialization
	void Start () {
		source = GetComponent<SpriteRenderer> ().color;
		destination = source;
		destination.a = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// The sine maps to 0..1, so alpha swings between full and zero; one cycle takes 2π times
		// period seconds.
		GetComponent<SpriteRenderer> ().color = Color.Lerp (source, destination, (1 + Mathf.Sin(Time.timeSinceLevelLoad / period))/2);
	}
}

using UnityEngine;

public class Trigger : MonoBehaviour {

	/// <summary>
	/// Only holds references; no behaviour is defined here.
	/// </summary>
	public GameObject[] killBlocks;

}

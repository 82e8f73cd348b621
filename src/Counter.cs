/*
 * Shows a number as a sprite: SetValue picks sprites[value] for zero and up, or deadSprite for any
 * negative value.
 */
using UnityEngine;

public class Counter : MonoBehaviour {

	[SerializeField]
	private int value;
	[SerializeField]
	private Sprite[] sprites;
	[SerializeField]
	private Sprite deadSprite;

	public void SetValue(int value) {
		this.value = value;

		if (value < 0)
			GetComponent<SpriteRenderer> ().sprite = deadSprite;
		else
			GetComponent<SpriteRenderer> ().sprite = sprites[value];
	}
}

/*
 * Holds an action prompt with its anchor and sets its own TextMesh's text.
 */
using UnityEngine;

public class ObjectOfInterest : MonoBehaviour {

	public Transform actionTextAnchor;
	public string actionText;

	public void UpdateTempMesh (string text) {
		GetComponent<TextMesh>().text = text;
	}
}

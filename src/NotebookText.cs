/*
 * Holds the sprite NotebookCreate shows when this object is clicked.
 */
using UnityEngine;

public class NotebookText : MonoBehaviour {

	public Sprite photoTexture;

}

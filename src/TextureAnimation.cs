/*
 * Swaps the main texture of this object's material when a number key is pressed: keys 1 to 9 pick
 * entries 0 to 8 and key 0 picks entry 9.
 */
using UnityEngine;

public class TextureAnimation : MonoBehaviour
{
	// Select textures to animate
	// Maximum of ten textures
	[Tooltip("Maximum of ten textures.")]
	public Texture[] textureSequence;

	// Update is called once per frame
	void Update()
	{
		// Each key reads its index directly, so textureSequence must have at least that many
		// entries or the press throws an index error.
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			// Reading Renderer.material gives this renderer its own material copy, so other
			// objects sharing the material keep their texture.
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[0];
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[1];
		}
		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[2];
		}
		if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[3];
		}
		if (Input.GetKeyDown(KeyCode.Alpha5))
		{
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[4];
		}
		if (Input.GetKeyDown(KeyCode.Alpha6))
		{
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[5];
		}
		if (Input.GetKeyDown(KeyCode.Alpha7))
		{
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[6];
		}
		if (Input.GetKeyDown(KeyCode.Alpha8))
		{
			
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[7];
		}
		if (Input.GetKeyDown(KeyCode.Alpha9))
		{
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[8];
		}
		if (Input.GetKeyDown(KeyCode.Alpha0))
		{
			gameObject.GetComponent<Renderer>().material.mainTexture = textureSequence[9];
		}
		
	}
}

/*
 * Sets the attached Renderer's material render queue once at Start, using a per-renderer material
 * copy whether or not the application is playing.
 */
using UnityEngine;
                                  
[RequireComponent (typeof(Renderer))]
public class NUIRenderQueue : MonoBehaviour {

	public int queue = 1;

	// Use this for initialization
	void Start () {    
		if (Application.isPlaying)
		{
			if (!GetComponent<Renderer>() || !GetComponent<Renderer>().material)
			{
				return;
			}

			// In play mode .material returns this renderer's own instance, so other renderers keep
			// their queue.
			GetComponent<Renderer>().material.renderQueue = queue;
		}
		else
		{                              
			if (!GetComponent<Renderer>() || !GetComponent<Renderer>().sharedMaterial)
			{
				return;
			}

			// Copying the shared material first keeps the renderQueue change off every other
			// renderer sharing that asset.
			GetComponent<Renderer>().sharedMaterial = new Material(gameObject.GetComponent<Renderer>().sharedMaterial);
			GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
		}
	}	
}

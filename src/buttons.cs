/*
 * Collects the animation state names from the Animation found on go or one of its children, and
 * draws one button per state, up to 18, in two rows of ten. Pressing a button loops that clip with
 * a crossfade on go's own Animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class buttons : MonoBehaviour
{
	public GameObject go;
	int count ;
	List<string> AniList = new List<string> ();
	void Start ()
	{
		foreach (AnimationState state in go.GetComponentInChildren<Animation>()) {
			AniList.Add (state.name);
		}
		
		// At most 18 buttons, and no more than the model has animation states.
		count = Mathf.Min (AniList.Count, 18) ;
		
	}
	void OnGUI ()
	{	
		
		// The first row holds indices 0 to 9, spaced 110 pixels apart.
		for (int i = 0; i<10 && i<count; i++) {
			if (GUI.Button (new Rect (20 + i*110, 20, 100, 60), AniList [i])) {
				go.GetComponent<Animation> ().wrapMode = WrapMode.Loop;
				go.GetComponent<Animation> ().CrossFade (AniList [i]);
			}
			
		}
		// The second row starts again at x = 20 and sits 100 pixels lower.
		for (int i = 10; i<count; i++) {
			if (GUI.Button (new Rect (20 + (i - 10)*110, 120, 100, 60), AniList [i])) {
				go.GetComponent<Animation> ().wrapMode = WrapMode.Loop;
				go.GetComponent<Animation> ().CrossFade (AniList [i]);
			}
			
		}
		
		
	}
}

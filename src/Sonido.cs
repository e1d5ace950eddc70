/*
 * Plays named one-shot effects through the object's AudioSource. Each name picks a clip and lowers
 * Globals.volumenSnd by a fixed offset, and an unknown name plays nothing.
 */
using UnityEngine;

public class Sonido : MonoBehaviour {

	AudioSource source;
	public AudioClip cash, splash, mine, pop, game, achiev;

	void Start () {
		source = GetComponent<AudioSource> ();
	}

	public void playSound(string s){
		switch (s) {
		case "cash":
			source.PlayOneShot (cash, Globals.volumenSnd-0.65f);
			break;
		case "splash":
			source.PlayOneShot (splash, Globals.volumenSnd-0.55f);
			break;
		case "mine":
			source.PlayOneShot (mine, Globals.volumenSnd-0.55f);
			break;
		case "pop":
			source.PlayOneShot (pop, Globals.volumenSnd-0.45f);
			break;
		case "game":
			source.PlayOneShot (game, Globals.volumenSnd-0.55f);
			break;
		case "achiev":
			source.PlayOneShot(achiev, Globals.volumenSnd - 0.45f);
			break;
		}
	}

}

/*
 * Grows a TextMesh's characterSize by 0.4 per second, once per frame, until it reaches size, then
 * destroys the object; going from 1 to 2 takes 2.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextoPop : MonoBehaviour {

	TextMesh text;
	public float size;

	void Awake () {
		text = GetComponent<TextMesh> ();
	}

	void Start () {
		StartCoroutine ("animar"); 
	}


	public void establecerTexto(string t){
		text.text = t;
	}


	IEnumerator animar () {
		while (text.characterSize < size) {
			yield return null;
			text.characterSize+= 0.4f*Time.deltaTime;
		}
		Destroy (this.gameObject);

	}

}

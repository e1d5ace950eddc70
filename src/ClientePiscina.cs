/*
 * Walks a pool guest up to posicionFinal and waits half a second. The guest then pays for a lane
 * through GameControllerPiscina.gamePiscina if one is free, and destroys itself, clearing that
 * controller's hayClienteDentro.
 */
using UnityEngine;
using System.Collections;

public class ClientePiscina : MonoBehaviour {

	public static float posicionInicial = -3.14f;
	public static float posicionFinal = 1.89f;

	public float velocidad;
	public Vector2 posicion;

	public bool enMostrador;

	// Use this for initialization
	void Start () {
		posicion = transform.position;

		StartCoroutine("entrar");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public IEnumerator entrar () {
		while (posicion.y < posicionFinal) {
			posicion.y += velocidad * Time.deltaTime;
			transform.position = posicion;

			yield return null;
		}

		enMostrador = true;

		yield return new WaitForSeconds (0.5f);

		ocuparPista ();
	}

	private void ocuparPista () {
		if (GameControllerPiscina.gamePiscina.hayPistasLibres ()) {
			Globals.dinero += Globals.precioOcuparPista;
			Globals.dineroGanadoPiscina += Globals.precioOcuparPista;
			
			GameControllerPiscina.gamePiscina.ocuparPista ();
		}

		// Leaving happens even when every lane is taken, and the guest then pays nothing.
		desaparecer ();
	}

	public void desaparecer () {
		GameControllerPiscina.gamePiscina.hayClienteDentro = false;
		Destroy (gameObject);
	}

}

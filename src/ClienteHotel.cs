/*
 * Moves a hotel guest sprite upward every frame until it reaches posicionFinal. After a short
 * pause the guest rents a room if one is free, then destroys itself. Payment, the guest count and
 * room occupancy go through Globals and GameControllerHotel.game, and leaving clears that
 * controller's hayClienteDentro.
 */
using UnityEngine;
using System.Collections;

public class ClienteHotel : MonoBehaviour {

	public static float posicionInicial = -3.19f;
	public static float posicionFinal = 1.387f;
	GameControllerHotel game;

	public float velocidad;
	public Vector2 posicion;

	public bool enMostrador;

	// Use this for initialization
	void Start () {
		game = GameControllerHotel.game;
		posicion = transform.position;

		StartCoroutine("entrar");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public IEnumerator entrar () {
		// Moves velocidad units per second, scaled by frame time. A start at or above
		// posicionFinal skips the walk, and a zero or negative velocidad never arrives.
		while (posicion.y < posicionFinal) {
			posicion.y += velocidad * Time.deltaTime;
			transform.position = posicion;

			yield return null;
		}

		enMostrador = true;

		yield return new WaitForSeconds (0.35f);
		contratarHabitacion();
	}

	private void contratarHabitacion () {
		if (GameControllerHotel.game.hayHabitacionesLibres ()) {
			Globals.dinero += Globals.precioAlquilarHabitacion;
			Globals.dineroGanadoHotel += Globals.precioAlquilarHabitacion;
            Globals.nGuests++;

            GameControllerHotel.game.habitarHabitacion ();
			
			if (Globals.soundCashRegister) {
				game.snd.playSound ("cash");
			}
		}

		// Runs whether or not a room was free, so a guest who finds the hotel full still leaves.
		desaparecer ();
	}

	public void desaparecer () {
		GameControllerHotel.game.hayClienteDentro = false;
		Destroy (gameObject);
	}

}

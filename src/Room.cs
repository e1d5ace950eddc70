/*
 * Drives one room's look and occupancy. encender and apagar tint the room and its three child
 * sprites. alojar lights them, shows the occupied bed and starts a once-per-second timer. When
 * that timer reaches Globals.tiempoClienteHabitacion, desAlojar restores the empty state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room : MonoBehaviour {

	SpriteRenderer room, cama, mesilla, alfombra;
	public Sprite camaNormal, camaOcupada;
	public Color colorApagado, colorEncendido;

	public bool ocupada, comprada = false;
	public int tiempoDentro;

	/// <summary>
	/// The children named "cama_normal", "mesilla" and "alfombra" must exist, or Find returns null
	/// and the GetComponent call throws.
	/// </summary>
	void Awake () {
		room = GetComponent<SpriteRenderer> ();
		cama = room.gameObject.transform.Find ("cama_normal").GetComponent<SpriteRenderer> ();
		mesilla = room.gameObject.transform.Find ("mesilla").GetComponent<SpriteRenderer> ();
		alfombra = room.gameObject.transform.Find ("alfombra").GetComponent<SpriteRenderer> ();
	}

	void Start () {
		tiempoDentro = 0;

	}

	void Update () {

	}

	public void encender () {
		room.color = colorEncendido;
		cama.color = colorEncendido;
		mesilla.color = colorEncendido;
		alfombra.color = colorEncendido;
	}

	public void apagar () {
		room.color = colorApagado;
		cama.color = colorApagado;
		mesilla.color = colorApagado;
		alfombra.color = colorApagado;
	}

	public void alojar () {
		room.color = colorEncendido;
		cama.color = colorEncendido;
		mesilla.color = colorEncendido;
		alfombra.color = colorEncendido;
		cama.sprite = camaOcupada;
		ocupada = true;

		GameControllerHotel.game.hayClienteDentro = false;

		StartCoroutine ("pasarTiempoDentro");
	}

	public void desAlojar () {
		// Only an active room is reset; zeroing tiempoDentro makes the next stay count from 0.
		if (this.gameObject.activeSelf) {
			room.color = colorApagado;
			cama.color = colorApagado;
			mesilla.color = colorApagado;
			alfombra.color = colorApagado;
			cama.sprite = camaNormal;
			ocupada = false;
			tiempoDentro = 0;

		}
	}

	IEnumerator pasarTiempoDentro () {
		// With tiempoClienteHabitacion at 5, the loop waits five one-second steps, counting 1 to
		// 5, and then frees the room.
		while (tiempoDentro < Globals.tiempoClienteHabitacion) {
			yield return new WaitForSeconds (1);
			tiempoDentro++;
		}
		desAlojar ();
	}

}

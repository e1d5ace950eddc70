/*
 * Drives the hotel screen and, through the static game, holds shared references other components
 * use: the sound player, pop-up, tutorial and achievements. inicializar builds the room list from
 * a cloned floor, restores saved upgrades and rooms, and then starts the clock and the guest
 * spawner, while Start separately runs periodic saving and score submission. Guests spawn only
 * while a bought, unoccupied, active room exists, and each ClienteHotel calls back into
 * hayHabitacionesLibres and habitarHabitacion to take one. Buying a room charges Globals.dinero
 * and raises the next price, while the free variant used on load does neither.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class GameControllerHotel : MonoBehaviour {

	public static GameControllerHotel game;

	public GameObject panelUpgradesHotel;
	public GameObject panelUpgradesPiscina;
	public GameObject panelUpgradesHuerta;
	public GameObject panelUpgradesIndie;
	public GameObject panelUpgradesOro;
	public GameObject panelUpgradesMusic;
	public GameObject panelUpgradesCloths;
	public GameObject sonido;

	public Sonido snd;

	public GameObject hotel;
	public GameObject planta;

	public List<GameObject> plantas;
	public List<GameObject> habitaciones;

	public UpgradesHotel upgrades;

	public GameObject cliente;

	public Text txtDinero;
	public Text txtDia;
	public Text txtHora;

	public Button btnNuevaHabitacion;
	public Sprite nuevaPlanta;
	public Sprite nuevaHabitacion;

	public bool hayClienteDentro;
	public GameObject pantallaAchievs;
	public PopUp popUp;
	public Tutorial tuto;
	public Utils utils;
	public Achievements achievs;
	public SaveLoad saveLoad;

	// AQUI COMIENZA LO PORTABLE

	// Para los guardados
	private string hotelString = string.Empty;

	public UpgradesHotel updHotel;
	public UpgradesHuerta updHuerta;
	public UpgradesIndie updIndie;
	public UpgradesMusic updMusic;
	public UpgradesOro updOro;
	public UpgradesPiscina updPiscina;

	public Text txtDebug;
	
	void Awake () {
		// Set in Awake so other components can read GameControllerHotel.game from their Start, as
		// ClienteHotel does.
		game = this;
		upgrades = GetComponent<UpgradesHotel>();
		popUp = GetComponent<PopUp>();
		tuto = GetComponent<Tutorial>();
		utils = GetComponent<Utils>();
		
		// The Sonido component lives on the separate sonido object; guests and the indie screen
		// play their sounds through it.
		snd = sonido.GetComponent<Sonido>();
		achievs = GetComponent<Achievements>();
		saveLoad = GetComponent<SaveLoad>();
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine ("submitKongregate");
		StartCoroutine("saveGame");
	}
	
	IEnumerator saveGame () {
		while (true) {
			// Waits first, so the first save happens 30 seconds after Start and then every 30
			// seconds for the object's lifetime.
			yield return new WaitForSeconds (30f);
			
			saveLoad.saveGame ();
		}
	}
	
	IEnumerator submitKongregate () {
		// With the loop wait added, money is first sent 25 seconds after Start and every 20
		// seconds after that, truncated to int.
		yield return new WaitForSeconds (5f);
		
		while (true) {
			yield return new WaitForSeconds (20f);
			
			Kongregate.SubmitData ("money", (int)Globals.dinero);
		}
	}
	
	// Update is called once per frame
	void Update () {
		actualizarIconos ();

		txtDinero.text = "$" + Utils.representarNumero (Globals.dinero);

		// Shows the guest interval and the client-rate upgrade's price and level every frame.
		txtDebug.text = "Intervalo: " + Globals.intervaloClientesHotel + 
			"\nPrecio: " + UpgradesHotel.PRECIO_UPDATE_CLIENTRATE +
				"\nNivel: " + UpgradesHotel.nivelUpgrate2;
	}

	public void inicializar () {
		// The floor must be cloned before obtenerHabitaciones, which reads rooms from plantas[0].
		// loadData comes after both because it buys rooms from that list.
		plantas = new List<GameObject> ();
		obtenerPlantas ();

		habitaciones = new List<GameObject> ();
		obtenerHabitaciones();

		if (!tuto.tut0) {
			tuto.aparecerBocadillo ("0_0");
		}
		if (!tuto.tut1) {
			StartCoroutine ("aparecerTutorial1");
		}

		loadData ();
		escribirTextos ();

		
		// The clock and spawner start only after loading, so the spawner's first check sees the
		// restored rooms.
		StartCoroutine("pasarTiempo");
		StartCoroutine("recibirClientes");
	}

	private void obtenerPlantas () {
		// Clones the floor prefab at the prefab's own position and parents it to hotel. It then
		// puts each room and its cama_normal, mesilla and alfombra children on the Hotel sorting
		// layer, with the furniture drawn above the room.
		GameObject np = Instantiate (planta, planta.transform.position, Quaternion.identity) as GameObject;
		np.transform.SetParent (hotel.transform);

		plantas.Add (np);

		foreach (Transform child in np.transform) {
			child.GetComponent<SpriteRenderer>().sortingLayerName = "Hotel";
			child.GetComponent<SpriteRenderer>().sortingOrder = 0;
			
			// Each room needs children with these exact names, because Transform.Find returns null
			// otherwise and the call throws.
			child.gameObject.transform.Find ("cama_normal").GetComponent<SpriteRenderer>().sortingLayerName = "Hotel";
			child.gameObject.transform.Find ("cama_normal").GetComponent<SpriteRenderer>().sortingOrder = 1;
			
			child.gameObject.transform.Find ("mesilla").GetComponent<SpriteRenderer>().sortingLayerName = "Hotel";
			child.gameObject.transform.Find ("mesilla").GetComponent<SpriteRenderer>().sortingOrder = 1;
			
			child.gameObject.transform.Find ("alfombra").GetComponent<SpriteRenderer>().sortingLayerName = "Hotel";
			child.gameObject.transform.Find ("alfombra").GetComponent<SpriteRenderer>().sortingOrder = 1;
		}
	}

	private void obtenerHabitaciones () {
		// Rooms are the direct children of the first cloned floor, in hierarchy order, and that
		// order decides which room is bought and filled first.
		foreach (Transform child in plantas[0].transform) {

			habitaciones.Add(child.gameObject);
		}

		// Leaves every room unoccupied before any is bought.
		apagarTodasHabitaciones ();
	}

	private void comprarHabitaciones () {
		// Counts rooms already flagged comprada and calls comprarHabitacion that many times. Each
		// call marks the next unbought room in list order and charges the current price.
		int nHab = 0;
		foreach (GameObject aux in habitaciones) {
			if (aux.GetComponent<Room> ().comprada) {
				nHab++;
			}
		}

		for (int i=0; i<nHab; i++) {
			comprarHabitacion ();
		}
	}

	private void apagarTodasHabitaciones () {
		foreach (GameObject aux in habitaciones) {
			aux.GetComponent<Room> ().desAlojar();
		}
	}

	IEnumerator recibirClientes () {
		while (true) {
			if (hayHabitacionesLibres() ) {
				// Does not wait for the previous guest to leave. hayClienteDentro is set here and
				// cleared by the guest when it goes.
				Instantiate (cliente, cliente.transform.position, Quaternion.identity);
				hayClienteDentro = true;
			}

			// The float Random.Range picks a delay from the interval to 0.4 seconds more; with
			// intervaloClientesHotel at 2, each wait falls between 2 and 2.4 seconds.
			yield return new WaitForSeconds (Random.Range (Globals.intervaloClientesHotel, 
				Globals.intervaloClientesHotel + 0.4f));
		}
	}

	public void habitarHabitacion () {
		// Fills the first bought, unoccupied room in list order. If no room matches, nothing
		// happens.
		foreach (GameObject aux in habitaciones) {
			if (!aux.GetComponent<Room>().ocupada && aux.GetComponent<Room>().comprada) {
				aux.GetComponent<Room>().alojar ();
				break;
			}
		}
	}

	public void comprarHabitacion () {
		foreach (GameObject aux in habitaciones) {
			// Buys only the first unbought room: it marks and activates the room, turns it off
			// through Room.apagar, charges the current price and then scales the price. With a
			// price of 100 and a multiplier of 1.5, this purchase costs 100 and the next one 150.
			if (!aux.GetComponent<Room>().comprada) {
				Globals.nHabitacionesCompradas++;
				
				aux.gameObject.SetActive (true);
				aux.GetComponent<Room>().comprada = true;
				Globals.currentRooms++;
				
				aux.GetComponent<Room>().apagar ();

				Globals.dinero -= Globals.precioConstruirHabitacion;
				Globals.precioConstruirHabitacion *= Globals.MULT_CONSTRUIR_HABITACION;

				game.popUp.actualizarTextos ();
				break;
			}
		}
	}

	public void comprarHabitacionFree () {
		// Does the same marking and counting as comprarHabitacion without touching money or the
		// room price.
		foreach (GameObject aux in habitaciones) {
			if (!aux.GetComponent<Room>().comprada) {
				Globals.nHabitacionesCompradas++;
				
				aux.gameObject.SetActive (true);
				aux.GetComponent<Room>().comprada = true;
				Globals.currentRooms++;
				
				aux.GetComponent<Room>().apagar ();
				
				game.popUp.actualizarTextos ();
				break;
			}
		}
	}

	public bool hayHabitacionesLibres () {
		bool hay = false;

		foreach (GameObject aux in habitaciones) {
			// A room counts as free only if it is active, bought and not occupied. An empty list
			// returns false.
			if (aux.activeSelf && aux.GetComponent<Room>().comprada && !aux.GetComponent<Room>().ocupada) {
				hay = true;
				break;
			}
		}

		return hay;
	}

	public bool todasHabitacionesCompradas () {
		bool b = true;

		foreach (GameObject aux in habitaciones) {
			// Checks only whether each room object is active, not the comprada flag. An empty list
			// returns true.
			if (!aux.activeSelf) {
				b = false;
			}
		}

		return b;
	}
	
	IEnumerator pasarTiempo () {
		while (true) {
			yield return new WaitForSeconds (1f);

			// One real second advances the clock by one game second. The clock shows 24:00 at
			// 1440, and on the next tick it resets to 00:00 with a new day.
			Globals.segundos++; 

			if (Globals.segundos > 1440f) {
				Globals.segundos = 0;
				Globals.dia++;
			}

			escribirTextos ();
		}
	}
	
	private void actualizarIconos () {
		// Enables the new-room button only when money covers the current room price.
		if (Globals.dinero >= Globals.precioConstruirHabitacion) {
			btnNuevaHabitacion.interactable = true;
		} else {
			btnNuevaHabitacion.interactable = false;
		}
	}
	
	public void abrirPanelUpgrades () {
		// Toggles the upgrade panel for the current screen index, 0 to 6. Any other index does
		// nothing.
		switch (Globals.pantallaActual) {
			case 0:
				if (panelUpgradesHotel.activeSelf) {
					panelUpgradesHotel.SetActive (false);
				} else {
					panelUpgradesHotel.SetActive (true);
				}
				break;
				
			case 1:
				if (panelUpgradesPiscina.activeSelf) {
					panelUpgradesPiscina.SetActive (false);
				} else {
					panelUpgradesPiscina.SetActive (true);
				}
				break;
				
			case 2:
				if (panelUpgradesHuerta.activeSelf) {
					panelUpgradesHuerta.SetActive (false);
				} else {
					panelUpgradesHuerta.SetActive (true);
				}				
				break;
				
			case 3:
				if (panelUpgradesIndie.activeSelf) {
					panelUpgradesIndie.SetActive (false);
				} else {
					panelUpgradesIndie.SetActive (true);
				}
				break;
				
			case 4:
				if (panelUpgradesOro.activeSelf) {
					panelUpgradesOro.SetActive (false);
				} else {
					panelUpgradesOro.SetActive (true);
				}
				break;
				
			case 5:
				if (panelUpgradesMusic.activeSelf) {
					panelUpgradesMusic.SetActive (false);
				} else {
					panelUpgradesMusic.SetActive (true);
				}
				break;
			
			case 6:
				if (panelUpgradesCloths.activeSelf) {
					panelUpgradesCloths.SetActive (false);
				} else {
					panelUpgradesCloths.SetActive (true);
				}
				break;

		}
	}

	public void achievsScreen () {
		if (pantallaAchievs.activeSelf) {
			pantallaAchievs.SetActive (false);
		} else {
			pantallaAchievs.SetActive (true);
		}
	}

	IEnumerator aparecerTutorial1 () {
		// The second tutorial bubble appears two minutes after inicializar, and only if tut1 was
		// unset at that time.
		yield return new WaitForSeconds (120f);
		tuto.aparecerBocadillo ("1_0");
	}
	
	private void escribirTextos () {
		txtHora.text = FormatSeconds(Globals.segundos);
		txtDia.text = "Day " + Globals.dia;
	}
	
	string FormatSeconds(float elapsed)
	{
		// Truncates to whole seconds and prints minutes and seconds, so 754 gives 12:34.
		// TimeSpan.Minutes would wrap at 60, but the 1440 rollover keeps the clock at or below 24
		// minutes.
		System.TimeSpan t = System.TimeSpan.FromSeconds( (int) elapsed );
		return string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
	}

	public void saveData () {
		// Writes six values in fixed order, each followed by a comma, under the hotel key. Levels
		// 1, 2, 3 and prices 100, 250.5, 80 give 1,2,3,100,250.5,80, and loadData reads them back
		// by position.
		hotelString = string.Empty;

		List<float> auxLista = new List<float>();
		
		auxLista.Add (UpgradesHotel.nivelUpgrate1);
		auxLista.Add (UpgradesHotel.nivelUpgrate2); 
		auxLista.Add (UpgradesHotel.nivelUpgrate3);
		auxLista.Add (UpgradesHotel.PRECIO_UPDATE_CASH);
		auxLista.Add (UpgradesHotel.PRECIO_UPDATE_CLIENTRATE);
		auxLista.Add (UpgradesHotel.PRECIO_UPDATE_CLIENTTIME);

		foreach (float aux in auxLista) {
			hotelString += aux.ToString (CultureInfo.InvariantCulture) + ",";
		}
		
		PlayerPrefs.SetString ("hotel", hotelString);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// The trailing comma leaves an empty last item, which the loop skips. Parsing uses the invariant
	/// culture, as the saved text did.
	/// </summary>
	public void loadData () {
		// Fields are assigned by index, so a shorter saved string leaves later fields unchanged,
		// and anything past index 5 is ignored.
		if (PlayerPrefs.HasKey ("hotel")) {
			string[] datos = PlayerPrefs.GetString ("hotel").Split (',');
			for (int i=0; i<datos.Length-1; i++) {
				if (i == 0) {
					UpgradesHotel.nivelUpgrate1 = float.Parse (datos[0], CultureInfo.InvariantCulture);
				} if (i == 1) {
					UpgradesHotel.nivelUpgrate2 = float.Parse (datos[1], CultureInfo.InvariantCulture);
				} if (i == 2) {
					UpgradesHotel.nivelUpgrate3 = float.Parse (datos[2], CultureInfo.InvariantCulture);
				} if (i == 3) {
					UpgradesHotel.PRECIO_UPDATE_CASH = float.Parse (datos[3], CultureInfo.InvariantCulture);
				} if (i == 4) {
					UpgradesHotel.PRECIO_UPDATE_CLIENTRATE = float.Parse (datos[4], CultureInfo.InvariantCulture);
				} if (i == 5) {
					UpgradesHotel.PRECIO_UPDATE_CLIENTTIME = float.Parse (datos[5], CultureInfo.InvariantCulture);
				}
				
			}
			
			// Upgrade effects are rebuilt from the restored values before rooms are bought.
			upgrades.inicializar ();
			
			// Comprar las habitaciones
			float nHab = Globals.nHabitacionesCompradas;
			// Reset to zero because each comprarHabitacionFree call adds one back. A saved count
			// of 3 gives three calls, which mark the first three rooms and return the count to 3.
			Globals.nHabitacionesCompradas = 0;
			
			for (int i=0; i<nHab; i++) {
				comprarHabitacionFree ();
			}
		} else {
			// A new game starts with one free room.
			comprarHabitacionFree ();
		}
	}

}

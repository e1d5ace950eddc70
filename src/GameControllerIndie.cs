/*
 * Runs the indie studio screen, where each bought room holds one programmer. Every frame the
 * programmer count fills a progress bar until a game ships and pays Globals.beneficiosJuego. Rooms
 * are the children of rooms; inicializar switches them all off before loadData restores upgrade
 * values and rebuys the saved number of programmers for free. Sound goes through the hotel
 * controller's Sonido, so GameControllerHotel.game must already be set when this Awake reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class GameControllerIndie : MonoBehaviour {

    private GameControllerHotel game;

	public static GameControllerIndie gameIndie;

	public GameObject company;

	public GameObject rooms;
	public Text txtDeveloping;

	public List<GameObject> habitaciones;

	public Button btnNuevoProgramador;
	public Sprite nuevoProgramador;

	public GameObject panelUpgrades;

	// Textos del juego
	public PopUp popUp;
	public UpgradesIndie upgrades;

	// PRUEBA
	public Image barraProgreso;
	public Text txtBeneficio;
	public float progresoVideojuego = 0f;
	public int nProgramadores = 0;

	

	// PORTABLE

	// Guardado del estado de partida
	private string stringIndie = string.Empty;
	
	void Awake () {
		gameIndie = this;
		game = GameControllerHotel.game;

		popUp = GetComponent<PopUp>();

		upgrades = GetComponent<UpgradesIndie>();
	}
	
	// Update is called once per frame
	void Update () {
		actualizarIconos ();

		actualizarProgreso ();
	}

	public void inicializar () {
		habitaciones = new List<GameObject> ();
		obtenerHabitaciones();
		apagarTodasHabitaciones ();

		loadData ();
	}

	private void obtenerHabitaciones () {
		foreach (Transform child in rooms.transform) {
			habitaciones.Add(child.gameObject);
		}

		foreach (GameObject aux in habitaciones) {
			// Rooms draw on the IndieGame layer at order 1.
			aux.GetComponent<SpriteRenderer>().sortingLayerName = "IndieGame";
			aux.GetComponent<SpriteRenderer>().sortingOrder = 1;
		}
	}

	private void apagarTodasHabitaciones () {
		foreach (GameObject aux in habitaciones) {
			aux.GetComponent<HabitacionGeneral>().apagar ();
		}
	}

	public void comprarHabitacion (bool gratis) {
		foreach (GameObject aux in habitaciones) {
			// Only the first unbought room is considered. If money falls short and the purchase is
			// not free, the loop still stops and nothing changes.
			if (!aux.GetComponent<HabitacionGeneral>().comprada) {
				if (Globals.dinero >= Globals.precioConstruirHabitacionProgramador || gratis) {
					aux.GetComponent<HabitacionGeneral>().alojar ();

					if (!gratis) {
						Globals.dinero -= Globals.precioConstruirHabitacionProgramador;
						// Charges the current price and then raises it; free purchases from
						// loadData leave both untouched.
						Globals.precioConstruirHabitacionProgramador *= Globals.MULT_CONSTRUIR_HAB_PROGRAMADOR;
					}

					nProgramadores++;
					if (nProgramadores > 0) {
						txtDeveloping.gameObject.SetActive (true);
					}
					// Globals.programadores mirrors the count so loadData can rebuild the rooms.
					Globals.programadores = nProgramadores;
				}

				break;
			}
		}
	}

	public bool hayHabitacionLibre () {
		bool hay = false;
		
		foreach (GameObject aux in habitaciones) {
			// True once any active room is bought. It does not check whether the room is occupied.
			if (aux.activeSelf && aux.GetComponent<HabitacionGeneral>().comprada) {
				hay = true;
				break;
			}
		}
		
		return hay;
	}

	public bool todasHabitacionesCompradas () {
		bool b = true;
		
		foreach (GameObject aux in habitaciones) {
			if (!aux.activeSelf) {
				b = false;
			}
		}
		
		return b;
	}

	private void actualizarProgreso () {
		// Progress per second is nProgramadores times velocidadProgramadores over 100. Two
		// programmers at speed 5 add 0.1 per second, so a game ships every 10 seconds, and with no
		// programmers the bar never moves.
		progresoVideojuego += (nProgramadores * Globals.velocidadProgramadores / 100f) * Time.deltaTime;
		if (progresoVideojuego >= 1) {
			// Reset to zero, dropping any overshoot past 1.
			progresoVideojuego = 0f;
			Globals.dinero += Globals.beneficiosJuego;
			Globals.dineroGanadoIndie += Globals.beneficiosJuego;

			if (Globals.soundGame) {
				game.snd.playSound ("game");
			}
		    StartCoroutine ("blopText");
		}
		barraProgreso.fillAmount = progresoVideojuego;
	}

	IEnumerator blopText () {
		// Enlarges the profit label and turns it green for 0.3 seconds, then restores it to
		// 14-point black.
		txtBeneficio.fontSize = 18;
		txtBeneficio.color = Color.green;

		yield return new WaitForSeconds (0.3f);

		txtBeneficio.fontSize = 14;
		txtBeneficio.color = Color.black;
	}

	private void actualizarIconos () {
		txtBeneficio.text = "+ $" + Utils.representarNumero (Globals.beneficiosJuego);

		// Enables the hire button only when money covers the current programmer room price.
		if (Globals.dinero >= Globals.precioConstruirHabitacionProgramador) {
			btnNuevoProgramador.interactable = true;
		} else {
			btnNuevoProgramador.interactable = false;
		}
	}

	public void saveData () {
		// Four values in fixed order under the indie key, each followed by a comma; loadData reads
		// them back by position.
		stringIndie = string.Empty;
		
		List<float> auxLista = new List<float>();
		
		auxLista.Add (UpgradesIndie.nivelUpgrade1);
		auxLista.Add (UpgradesIndie.nivelUpgrade2); 
		auxLista.Add (UpgradesIndie.PRECIO_UPDATE_CASH);
		auxLista.Add (UpgradesIndie.PRECIO_UPDATE_VELOCIDAD_PROGRAMADORES);

		foreach (float aux in auxLista) {
			stringIndie += aux.ToString (CultureInfo.InvariantCulture) + ",";
		}
		
		PlayerPrefs.SetString ("indie", stringIndie);
		PlayerPrefs.Save ();
	}
	
	private void loadData () {
		if (PlayerPrefs.HasKey ("indie")) {
			string[] datos = PlayerPrefs.GetString ("indie").Split (',');
			
			for (int i=0; i<datos.Length-1; i++) {
				if (i == 0) {
					UpgradesIndie.nivelUpgrade1 = float.Parse (datos[0], CultureInfo.InvariantCulture);
				} if (i == 1) {
					UpgradesIndie.nivelUpgrade2 = float.Parse (datos[1], CultureInfo.InvariantCulture);
				} if (i == 2) {
					UpgradesIndie.PRECIO_UPDATE_CASH = float.Parse (datos[2], CultureInfo.InvariantCulture);
				} if (i == 3) {
					UpgradesIndie.PRECIO_UPDATE_VELOCIDAD_PROGRAMADORES = float.Parse (datos[3], CultureInfo.InvariantCulture);
				}
				
			}
			
			upgrades.inicializar ();
			
			// Comprar las habitaciones
			int nProg = (int) Globals.programadores;
			// Reset because each free purchase adds one back, so a saved 4 rebuys four rooms and
			// restores the count to 4. Without the indie key, no rooms are rebought.
			Globals.programadores = 0;
			
			for (int i=0; i<nProg; i++) {
				comprarHabitacion (true);
			}
		}
	}

}

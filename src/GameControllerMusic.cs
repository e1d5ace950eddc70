/*
 * Runs the music studio business: inicializar gathers every child of rooms into habitaciones,
 * turns them all off, then restores saved upgrade values and rebuilds the bought rooms. Rooms are
 * bought in hierarchy order through comprarHabitacion, which charges the current price and raises
 * it for the next one. Every frame the new-room button is enabled only when dinero covers that
 * price. saveData and loadData exchange the upgrade levels and prices as one comma-separated
 * string under the PlayerPrefs key "music", and both sides must keep the same field order.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Globalization;



public class GameControllerMusic : MonoBehaviour
{	
	private GameControllerHotel game;

	public static GameControllerMusic gameMusic;
	public GameObject company;
	public GameObject rooms;
	public List<GameObject> habitaciones;	
	public Button btnNuevaHabitacion;
	private string stringMusic = string.Empty;
	public GameObject panelUpgrades;

	public PopUp popUp;
	public UpgradesMusic upgrades;
	public int nAlquiladas=0;	

		
		
	/// <summary>
	/// Stores GameControllerHotel.game as it is at this moment, so game holds whatever that static
	/// field held when this Awake ran.
	/// </summary>
	void Awake () {
		gameMusic = this;
		this.game = GameControllerHotel.game;
		this.popUp = this.GetComponent<PopUp> ();
		this.upgrades = this.GetComponent<UpgradesMusic>();
	}

	//Update
	void Update () {
		actualizarIconos();		
	}

	public void inicializar(){
		// A fresh list on each call, so calling inicializar again does not add the rooms twice.
		this.habitaciones = new List<GameObject>();
		obtenerHabitaciones();
		apagarTodasHabitaciones();
		loadData ();
	}


	//Coger todas las habitaciones
	private void obtenerHabitaciones(){
		
		// Hierarchy order decides purchase order, because comprarHabitacion always takes the first
		// room that is not yet bought.
		foreach(Transform roomTransform in this.rooms.transform){
			habitaciones.Add(roomTransform.gameObject);
		}

		foreach(GameObject room in habitaciones){
			room.GetComponent<SpriteRenderer> ().sortingLayerName = "IndieGame";
			room.GetComponent<SpriteRenderer> ().sortingOrder = 1;
		}
	}

	//apagar todas las habitaciones
	private void apagarTodasHabitaciones(){

		foreach(GameObject room in habitaciones){			
			room.GetComponent<HabitacionGeneral>().apagar();
		}
	}

	/// <summary>
	/// gratis skips the money check and leaves both dinero and the price unchanged, but still adds
	/// to salasCompradas. On a paid buy the price grows by 1.4 each time, for example 3000, then
	/// 4200, then 5880.
	/// </summary>
	public void comprarHabitacion(bool gratis){
		//Recorrer habitaciones y activar siguiente
		foreach(GameObject h in this.habitaciones){
			if(!h.GetComponent<HabitacionGeneral>().comprada){
				if(Globals.dinero >= Globals.precioHabitacionEstudioMusical || gratis){
					h.GetComponent<HabitacionGeneral>().alojar();
					h.GetComponent<HabitacionGeneral>().activarNota();
					h.GetComponent<HabitacionGeneral>().cantando = true;
					Globals.salasCompradas++;
					if(!gratis){
						Globals.dinero -= Globals.precioHabitacionEstudioMusical;
						Globals.precioHabitacionEstudioMusical *= Globals.MULT_CONSTRUIR_HAB_ESTUDIO_MUSICAL;								
					}

				}
				// Stops at the first unbought room even when it was not affordable, so only that
				// room is ever considered.
				break;
			}
		}			
	}

	//Comprobar si hay alguna habitacion libre
	public bool hayHabitacionLibre(){
		// True as soon as any active room is bought. Occupancy is not checked.
		bool libre = false;

		foreach(GameObject h in this.habitaciones){
			if(h.activeSelf && h.GetComponent<HabitacionGeneral>().comprada){
				libre = true;
				break;
			}
		}
		return libre;
	}

	/// <summary>
	/// Looks only at activeSelf, not at comprada. An empty list returns true.
	/// </summary>
	public bool todasHabitacionesCompradas(){
		bool alquilada = true;

		foreach(GameObject h in this.habitaciones){
			if(!h.activeSelf){
				alquilada = false;
			}
		}
		return alquilada;
	}

	//Actualizar iconos
	private void actualizarIconos(){
		//Activar o desactivar botones
		if(Globals.dinero >= Globals.precioHabitacionEstudioMusical){			
			// Depends on money against the price alone. It does not check whether any unbought
			// room is left.
			this.btnNuevaHabitacion.GetComponent<Button> ().interactable = true;
		}else{
			this.btnNuevaHabitacion.GetComponent<Button> ().interactable = false;
		}		
	}

	public void saveData(){
		// Cleared first so that repeated saves do not append to the previous string.
		this.stringMusic = string.Empty;

		List<float> aux = new List<float> ();

		// Positions 0 to 3 here must match the indices read in loadData.
		aux.Add(UpgradesMusic.nivelUpgrade1);
		aux.Add(UpgradesMusic.nivelUpgrade2);

		aux.Add(UpgradesMusic.PRECIO_UPDATE_CASH);
		aux.Add(UpgradesMusic.PRECIO_UPDATE_VELOCIDAD_CANTANTE);


		foreach(float value in aux){
			// Each value ends with a comma, so four values split into five parts and the last part
			// is empty. Invariant culture writes '.' as the decimal mark, so a ',' can never
			// appear inside a number.
			this.stringMusic += value.ToString(CultureInfo.InvariantCulture) + ",";
		}

		PlayerPrefs.SetString("music", stringMusic);
		PlayerPrefs.Save();
	}

	private void loadData(){


		if (PlayerPrefs.HasKey ("music")) {	
			string[] aux1 = PlayerPrefs.GetString("music").Split(',');
			// Length-1 skips the empty part after the trailing comma. A shorter string only sets
			// its leading fields and leaves the rest as they are.
			for(int i = 0; i < aux1.Length-1; i++){
				if(i == 0){ UpgradesMusic.nivelUpgrade1 = float.Parse(aux1[0], CultureInfo.InvariantCulture);}
				if(i == 1){ UpgradesMusic.nivelUpgrade2 = float.Parse(aux1[1], CultureInfo.InvariantCulture);}

				if(i == 2){ UpgradesMusic.PRECIO_UPDATE_CASH = float.Parse(aux1[2], CultureInfo.InvariantCulture);}
				if(i == 3){ UpgradesMusic.PRECIO_UPDATE_VELOCIDAD_CANTANTE = float.Parse(aux1[3], CultureInfo.InvariantCulture);}
			}			


			// Runs after the static upgrade fields are loaded, so it sees the saved values.
			this.upgrades.inicializar();

			// The counter is reset before the replay because each comprarHabitacion(true) adds
			// one. For example, a saved 3 becomes 0, three free buys follow, and it is back to 3
			// with prices unchanged.
			int salas = (int)Globals.salasCompradas;
			Globals.salasCompradas = 0;
			for(int i = 0; i < salas; i++){
				this.comprarHabitacion(true);
			}
			
		}
			
	}
}

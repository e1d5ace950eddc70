/*
 * Saves and loads game progress through PlayerPrefs as four strings. Tutorial flags, general flags
 * and achievements are stored as one '0' or '1' character per flag, and business values as
 * comma-terminated invariant-culture numbers. Start picks up the hotel controller on the same
 * object and loads at once, and quitting the application saves. Loading reads the flags before
 * starting any controller, because the purchase flags decide which of the five other businesses
 * get initialized. Every format is positional, so a value's place in a save method must match its
 * case in the matching load method.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class SaveLoad : MonoBehaviour {

	/// <summary>
	/// Found on this same object in Start; the other controllers are public fields set from outside
	/// this class.
	/// </summary>
	GameControllerHotel gameHotel;
	public GameControllerPiscina gamePiscina;
	public GameControllerHuerta gameHuerta;
	public GameControllerIndie gameIndie;
	public GameControllerOro gameOro;
	public GameControllerMusic gameMusic;
	/// <summary>
	/// Last strings built by the save methods, each also written to PlayerPrefs under its own key.
	/// </summary>
	string tutorial, bools, business, achievs;

	// Use this for initialization
	void Start () {
		gameHotel = GetComponent<GameControllerHotel> ();
		loadGame();
	}

	public void saveGame(){
		// The key "yajugado" is set to 1 on every save, before any other data is written.
		PlayerPrefs.SetInt ("yajugado", 1);
		saveTutorial ();
		saveBools ();
		saveBusiness ();
		saveAchievements ();


		// Every controller's saveData runs here, including businesses not bought, while loadGame
		// initializes only the bought ones.
		gameHotel.saveData ();
		gamePiscina.saveData ();
		gameHuerta.saveData ();
		gameIndie.saveData ();
		gameOro.saveData ();
		gameMusic.saveData ();
	}

	public void loadGame(){
		// The flags must be loaded before the controllers below start, or the purchase checks
		// would see the values already in memory.
		loadTutorial ();
		loadBools ();
		loadBusiness ();
		loadAchievs ();
			
		// The hotel is always initialized, and each other business only if its purchase flag is
		// true; the huerta controller is started with iniciar rather than inicializar.
		gameHotel.inicializar ();
		if (Globals.compradaPiscina)
			gamePiscina.inicializar ();
		if (Globals.compradaHuerta)
			gameHuerta.iniciar ();
		if (Globals.compradaIndieGame)
			gameIndie.inicializar ();
		if (Globals.compradoOro)
			gameOro.inicializar ();
		if (Globals.compradaMusic)
			gameMusic.inicializar ();

	}

	void saveTutorial (){
		// The order fixes each flag's position: tut0 is character 0 through tut3 at character 3,
		// so true, false, false, false gives "1000".
		List<bool> bool1 = new List<bool>();
		bool1.Add(gameHotel.tuto.tut0);
		bool1.Add(gameHotel.tuto.tut1);
		bool1.Add(gameHotel.tuto.tut2);
		bool1.Add(gameHotel.tuto.tut3);

		tutorial = string.Empty;

		foreach(bool b in bool1){
			if(b){
				tutorial+="1";
			}else{
				tutorial+="0";
			}
		}
		PlayerPrefs.SetString("tutorial", tutorial);
		// Each save method calls PlayerPrefs.Save itself, so storage is flushed once per string.
		PlayerPrefs.Save ();
	}

	void loadTutorial(){
		// With no saved key, the flags keep their current values.
		if(PlayerPrefs.HasKey("tutorial")){
			string s =  PlayerPrefs.GetString("tutorial");
			List<bool> bool2 = new List<bool>();
			// Characters other than '0' and '1' are skipped, so they do not shift the flags after
			// them.
			foreach(char c in s){
				if(c == '0'){
					bool2.Add(false);
				}else if(c == '1'){
					bool2.Add(true);
				}
			}
			// Only as many flags as decoded characters are assigned. A saved "10" sets tut0 true
			// and tut1 false and leaves tut2 and tut3 untouched, and characters past index 3 match
			// no case.
			for(int i=0; i<bool2.Count; i++){
				if(i == 0){
					gameHotel.tuto.tut0 = bool2[0];
				}
				if(i == 1){
					gameHotel.tuto.tut1 = bool2[1];
				}
				if(i == 2){
					gameHotel.tuto.tut2 = bool2[2];
				}
				if(i == 3){
					gameHotel.tuto.tut3 = bool2[3];
				}
			}
		}	
	}

	void saveAchievements(){
		// The 29 achievements, achiev0 to achiev28, each take one character in this order; a new
		// one must be appended at the end to keep older saves aligned.
		List<bool> b = new List<bool>();
		b.Add(Achievements.achiev0);
		b.Add(Achievements.achiev1);
		b.Add(Achievements.achiev2);
		b.Add(Achievements.achiev3);
		b.Add(Achievements.achiev4);
		b.Add(Achievements.achiev5);
		b.Add(Achievements.achiev6);
		b.Add(Achievements.achiev7);
		b.Add(Achievements.achiev8);
		b.Add(Achievements.achiev9);
		b.Add(Achievements.achiev10);
		b.Add(Achievements.achiev11);
		b.Add(Achievements.achiev12);
		b.Add(Achievements.achiev13);
		b.Add(Achievements.achiev14);
		b.Add(Achievements.achiev15);
		b.Add(Achievements.achiev16);
		b.Add(Achievements.achiev17);
		b.Add(Achievements.achiev18);
		b.Add(Achievements.achiev19);
		b.Add(Achievements.achiev20);
		b.Add(Achievements.achiev21);
		b.Add(Achievements.achiev22);
		b.Add(Achievements.achiev23);
		b.Add(Achievements.achiev24);
		b.Add(Achievements.achiev25);
		b.Add(Achievements.achiev26);
		b.Add(Achievements.achiev27);
		b.Add(Achievements.achiev28);

		achievs = string.Empty;

		foreach(bool c in b){
			if(c){
				achievs+="1";
			}else{
				achievs+="0";
			}
		}
		PlayerPrefs.SetString("achievs", achievs);
		PlayerPrefs.Save ();
	}

	void loadAchievs(){
		if(PlayerPrefs.HasKey("achievs")){
			string s =  PlayerPrefs.GetString("achievs");
			List<bool> bool3 = new List<bool>();
			foreach(char c in s){
				if(c == '0'){
					bool3.Add(false);
				}else if(c == '1'){
					bool3.Add(true);
				}
			}
			// Decodes the same way as the tutorial flags: a shorter string leaves later
			// achievements as they are, and entries beyond index 28 are ignored.
			for(int i=0; i<bool3.Count; i++){
				if(i == 0){
					Achievements.achiev0 = bool3[0];
				}
				if(i == 1){
					Achievements.achiev1 = bool3[1];
				}
				if(i == 2){
					Achievements.achiev2 = bool3[2];
				}
				if(i == 3){
					Achievements.achiev3 = bool3[3];
				}
				if(i == 4){
					Achievements.achiev4 = bool3[4];
				}
				if(i == 5){
					Achievements.achiev5 = bool3[5];
				}
				if(i == 6){
					Achievements.achiev6 = bool3[6];
				}
				if(i == 7){
					Achievements.achiev7 = bool3[7];
				}
				if(i == 8){
					Achievements.achiev8 = bool3[8];
				}
				if(i == 9){
					Achievements.achiev9 = bool3[9];
				}
				if(i == 10){
					Achievements.achiev10 = bool3[10];
				}
				if(i == 11){
					Achievements.achiev11 = bool3[11];
				}
				if(i == 12){
					Achievements.achiev12 = bool3[12];
				}
				if(i == 13){
					Achievements.achiev13 = bool3[13];
				}
				if(i == 14){
					Achievements.achiev14 = bool3[14];
				}
				if(i == 15){
					Achievements.achiev15 = bool3[15];
				}
				if(i == 16){
					Achievements.achiev16 = bool3[16];
				}
				if(i == 17){
					Achievements.achiev17 = bool3[17];
				}
				if(i == 18){
					Achievements.achiev18 = bool3[18];
				}
				if(i == 19){
					Achievements.achiev19 = bool3[19];
				}
				if(i == 20){
					Achievements.achiev20 = bool3[20];
				}	
				if(i == 21){
					Achievements.achiev21 = bool3[21];
				}
				if(i == 22){
					Achievements.achiev22 = bool3[22];
				}
				if(i == 23){
					Achievements.achiev23 = bool3[23];
				}
				if(i == 24){
					Achievements.achiev24 = bool3[24];
				}
				if(i == 25){
					Achievements.achiev25 = bool3[25];
				}
				if(i == 26){
					Achievements.achiev26 = bool3[26];
				}
				if(i == 27){
					Achievements.achiev27 = bool3[27];
				}
				if(i == 28){
					Achievements.achiev28 = bool3[28];
				}
			}
		}	
	}

	void saveBools(){
		// Sixteen flags, from the sound switches at 0 to 4 through the purchase and upgrade flags
		// to autoFarm at 15; this order must match loadBools.
		List<bool> bool1 = new List<bool>();
		bool1.Add(Globals.soundCashRegister);
		bool1.Add(Globals.soundSplash);
		bool1.Add(Globals.soundMiners);
		bool1.Add(Globals.soundPop);
		bool1.Add(Globals.soundGame);
		bool1.Add(Globals.compradaPiscina);
		bool1.Add(Globals.habilitadaPos1);
		bool1.Add(Globals.habilitadaPos2);
		bool1.Add(Globals.compradaHuerta);
		bool1.Add(Globals.habilitadoPlantarTodo);
		bool1.Add(Globals.habilitadoRecogerTodo);
		bool1.Add(Globals.compradaIndieGame);
		bool1.Add(Globals.compradoOro);
		bool1.Add(Globals.compradaMusic);
		bool1.Add(Globals.soundAchievs);
		bool1.Add(Globals.autoFarm);
		
		bools = string.Empty;
		
		foreach(bool b in bool1){
			if(b){
				bools+="1";
			}else{
				bools+="0";
			}
		}
		PlayerPrefs.SetString("bools", bools);
		PlayerPrefs.Save ();
	}
	
	void loadBools(){
		if(PlayerPrefs.HasKey("bools")){
			string s =  PlayerPrefs.GetString("bools");
			List<bool> bool2 = new List<bool>();
			foreach(char c in s){
				if(c == '0'){
					bool2.Add(false);
				}else if(c == '1'){
					bool2.Add(true);
				}
			}
			// Indices 5, 8, 11, 12 and 13 are the purchase flags that loadGame checks right after
			// loading.
			for(int i=0; i<bool2.Count; i++){
				if(i == 0){
					Globals.soundCashRegister = bool2[0];
				}
				if(i == 1){
					Globals.soundSplash = bool2[1];
				}
				if(i == 2){
					Globals.soundMiners = bool2[2];
				}
				if(i == 3){
					Globals.soundPop = bool2[3];
				}
				if(i == 4){
					Globals.soundGame = bool2[4];
				}
				if(i == 5){
					Globals.compradaPiscina = bool2[5];
				}
				if(i == 6){
					Globals.habilitadaPos1 = bool2[6];
				}
				if(i == 7){
					Globals.habilitadaPos2 = bool2[7];
				}
				if(i == 8){
					Globals.compradaHuerta = bool2[8];
				}
				if(i == 9){
					Globals.habilitadoPlantarTodo = bool2[9];
				}
				if(i == 10){
					Globals.habilitadoRecogerTodo = bool2[10];
				}
				if(i == 11){
					Globals.compradaIndieGame = bool2[11];
				}
				if(i == 12){
					Globals.compradoOro = bool2[12];
				}
				if(i == 13){
					Globals.compradaMusic = bool2[13];
				}
				if(i == 14){
					Globals.soundAchievs = bool2[14];
				}
				if(i == 15){
					Globals.autoFarm = bool2[15];
				}
			}
		}	
	}

	void saveBusiness(){
		// Thirty-nine numbers in fixed order: hotel at 0 to 6, piscina 7 to 12, huerta 13 to 16,
		// indie 17 to 20, oro 21 to 27, music 28 to 32, then segundos, dia, dinero and
		// salasCompradas at 33 to 36, nAchievements at 37 and intervaloAutofarm at 38.
		List<float> f = new List<float> ();
		//hotel
		f.Add(Globals.intervaloClientesHotel);
		f.Add (Globals.precioAlquilarHabitacion);
		f.Add (Globals.precioConstruirHabitacion);
		f.Add (Globals.tiempoClienteHabitacion);
		f.Add (Globals.dineroGanadoHotel);
		f.Add (Globals.nHabitacionesCompradas);
		f.Add (Globals.nGuests);
		//piscina
		f.Add (Globals.intervaloClientesPiscina);
		f.Add (Globals.precioOcuparPista);
		f.Add (Globals.precioConstruirPista);
		f.Add (Globals.tiempoClientePista);
		f.Add (Globals.dineroGanadoPiscina);
		f.Add (Globals.pistasCompradas);
		//huerta
		f.Add (Globals.tiempoCrecimientoHuerta);
		f.Add (Globals.precioComprarHuerta);
		f.Add (Globals.beneficiosHuerta);
		f.Add (Globals.dineroGanadoHuerta);
		//indie
		f.Add (Globals.precioConstruirHabitacionProgramador);
		f.Add (Globals.beneficiosJuego);
		f.Add (Globals.velocidadProgramadores);
		f.Add (Globals.programadores);
		//Oro
		f.Add(Globals.oroClick);
		f.Add(Globals.oroMinero);
		f.Add(Globals.precioMinero);
		f.Add(Globals.intervaloMinero);
		f.Add(Globals.nMineros);
		f.Add(Globals.dineroGanadoMina);
		f.Add(Globals.dineroGanadoClick);
		//Music
		f.Add(Globals.precioHabitacionEstudioMusical);
		f.Add(Globals.beneficiosDisco);
		f.Add(Globals.velocidadCantante);
		f.Add(Globals.discosVendidos);
		f.Add(Globals.dineroGanadoEstudioMusical);
		//label dinero y tiempo
		f.Add(Globals.segundos);
		f.Add(Globals.dia);
		f.Add(Globals.dinero);
		f.Add(Globals.salasCompradas);

		f.Add(Globals.nAchievements);
		f.Add (Globals.intervaloAutofarm);

		business = string.Empty;
		// Each value is followed by a comma, including the last, so 5 and 2.5 become "5,2.5,".
		foreach (float i in f) {
			// Each float is written with the invariant culture, so a decimal comma can't add
			// fields to the list.
			business = business+i.ToString(CultureInfo.InvariantCulture)+",";
		}

		PlayerPrefs.SetString("business", business);
		PlayerPrefs.Save ();

	}

	void loadBusiness(){
		if (PlayerPrefs.HasKey ("business")) {
			string s = PlayerPrefs.GetString("business");
			// The trailing comma leaves an empty last element: "5,2.5," splits into "5", "2.5" and
			// "", and the loop stops before the empty one.
			string[] s2 = s.Split(',');

			// A save holding fewer values sets only those present, and entries past index 38 are
			// ignored. An element that is not a number makes float.Parse throw a FormatException,
			// which ends the load at that point.
			for(int i=0; i<s2.Length-1; i++){
				if(i == 0){
					//hotel
					Globals.intervaloClientesHotel = float.Parse(s2[0], CultureInfo.InvariantCulture);
				}
				if(i == 1){
					Globals.precioAlquilarHabitacion = float.Parse(s2[1], CultureInfo.InvariantCulture);
				}
				if(i == 2){
					Globals.precioConstruirHabitacion = float.Parse(s2[2], CultureInfo.InvariantCulture);
				}
				if(i == 3){
					Globals.tiempoClienteHabitacion = float.Parse(s2[3], CultureInfo.InvariantCulture);
				}
				if(i == 4){
					Globals.dineroGanadoHotel = float.Parse(s2[4], CultureInfo.InvariantCulture);
				}
				if(i == 5){
					Globals.nHabitacionesCompradas = float.Parse(s2[5], CultureInfo.InvariantCulture);
				}
				if(i == 6){
					Globals.nGuests = float.Parse(s2[6], CultureInfo.InvariantCulture);
				}
				//piscina
				if(i == 7){
					Globals.intervaloClientesPiscina = float.Parse(s2[7], CultureInfo.InvariantCulture);
				}
				if(i == 8){
					Globals.precioOcuparPista = float.Parse(s2[8], CultureInfo.InvariantCulture);
				}
				if(i == 9){
					Globals.precioConstruirPista = float.Parse(s2[9], CultureInfo.InvariantCulture);
				}
				if(i == 10){
					Globals.tiempoClientePista = float.Parse(s2[10], CultureInfo.InvariantCulture);
				}
				if(i == 11){
					Globals.dineroGanadoPiscina = float.Parse(s2[11], CultureInfo.InvariantCulture);
				}
				if(i == 12){
					Globals.pistasCompradas = float.Parse(s2[12], CultureInfo.InvariantCulture);
				}

				//huerta
				if(i == 13){
					Globals.tiempoCrecimientoHuerta = float.Parse(s2[13], CultureInfo.InvariantCulture);
				}
				if(i == 14){
					Globals.precioComprarHuerta = float.Parse(s2[14], CultureInfo.InvariantCulture);
				}
				if(i == 15){
					Globals.beneficiosHuerta = float.Parse(s2[15], CultureInfo.InvariantCulture);
				}
				if(i == 16){
					Globals.dineroGanadoHuerta = float.Parse(s2[16], CultureInfo.InvariantCulture);
				}

				//indie
				if(i == 17){
					Globals.precioConstruirHabitacionProgramador = float.Parse(s2[17], CultureInfo.InvariantCulture);
				}
				if(i == 18){
					Globals.beneficiosJuego = float.Parse(s2[18], CultureInfo.InvariantCulture);
				}
				if(i == 19){
					Globals.velocidadProgramadores = float.Parse(s2[19], CultureInfo.InvariantCulture);
				}
				if(i == 20){
					Globals.programadores = float.Parse(s2[20], CultureInfo.InvariantCulture);
				}
				
				//oro
				if(i == 21){
					Globals.oroClick = float.Parse(s2[21], CultureInfo.InvariantCulture);
				}
				if(i == 22){
					Globals.oroMinero = float.Parse(s2[22], CultureInfo.InvariantCulture);
				}
				if(i == 23){
					Globals.precioMinero = float.Parse(s2[23], CultureInfo.InvariantCulture);
				}
				if(i == 24){
					Globals.intervaloMinero = float.Parse(s2[24], CultureInfo.InvariantCulture);
				}
				if(i == 25){
					Globals.nMineros = float.Parse(s2[25], CultureInfo.InvariantCulture);
				}
				if(i == 26){
					Globals.dineroGanadoMina = float.Parse(s2[26], CultureInfo.InvariantCulture);
				}
				if(i == 27){
					Globals.dineroGanadoClick = float.Parse(s2[27], CultureInfo.InvariantCulture);
				}

				//music
				if(i == 28){
					Globals.precioHabitacionEstudioMusical = float.Parse(s2[28], CultureInfo.InvariantCulture);
				}
				if(i == 29){
					Globals.beneficiosDisco = float.Parse(s2[29], CultureInfo.InvariantCulture);
				}
				if(i == 30){
					Globals.velocidadCantante = float.Parse(s2[30], CultureInfo.InvariantCulture);
				}
				if(i == 31){
					Globals.discosVendidos = float.Parse(s2[31], CultureInfo.InvariantCulture);
				}
				if(i == 32){
					Globals.dineroGanadoEstudioMusical = float.Parse(s2[32], CultureInfo.InvariantCulture);
				}

				if(i == 33){
					Globals.segundos = float.Parse(s2[33], CultureInfo.InvariantCulture);
				}
				if(i == 34){
					Globals.dia = float.Parse(s2[34], CultureInfo.InvariantCulture);
				}
				if(i == 35){
					Globals.dinero = float.Parse(s2[35], CultureInfo.InvariantCulture);
				}
				if(i == 36){
					Globals.salasCompradas = float.Parse(s2[36], CultureInfo.InvariantCulture);
				}
				if(i == 37){
					// These two slots are read with int.Parse, so they must hold whole-number
					// text; a whole float such as 12 is written as "12" with no decimal point.
					Globals.nAchievements = int.Parse(s2[37]);
				}
				if(i == 38){
					Globals.intervaloAutofarm = int.Parse(s2[38]);
				}
			}
		}
	}

	void OnApplicationQuit(){
		// Saving on quit keeps progress made since the last explicit saveGame call.
		saveGame ();
	}

}

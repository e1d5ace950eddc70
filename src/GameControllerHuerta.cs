/*
 * Runs the garden screen. Its plots are the children of Huerta, each with a Huerta component whose
 * estado decides what the bulk buttons and the optional auto-farm loop do. iniciar collects and
 * deactivates every plot, then loadData restores upgrade values and buys back the plots marked in
 * the saved matrix, and only after that can autoFarm start. Bulk actions sum what each plot call
 * returns and, on screen 2, float that total as text at posicionCentralHuerta. Saving writes
 * upgrades and plot ownership under two separate keys.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class GameControllerHuerta : MonoBehaviour {

	public static GameControllerHuerta game;

	public GameObject Huerta;
	public List<GameObject> huertas;

	public UpgradesHuerta upgrades;

	public GameObject textoHuertaRecogida;
	public Button btnPlantarTodo;
	public Button btnRecogerTodo;
	public Transform posicionCentralHuerta;

	//PORTABILIDAD

	// Para guardado y recuperado de partida

	public string stringHuertaUpgrades = string.Empty;
	public string stringHuertaMatriz = string.Empty;

	void Awake () {
		// Static reference set in Awake so other components can reach the garden controller.
		game = this;
		upgrades = GetComponent<UpgradesHuerta>();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () { 
		actualizarIconos ();
	}

	public void iniciar () {
		// Obtener todas las huertas
		huertas = new List<GameObject> ();
		
		// Plots are the direct children of Huerta in hierarchy order, the same order the saved
		// matrix uses.
		foreach (Transform child in Huerta.transform) {
			huertas.Add (child.gameObject);
		}

		foreach (GameObject aux in huertas) {
			aux.GetComponent<Huerta> ().desactivar ();
		}

		// Carga de precios y huertas compradas
		loadData ();

		// Auto-farm starts only if the flag is already set when iniciar runs.
		if (Globals.autoFarm) {
			StartCoroutine ("autoFarm");
		}
	}

	// PLANTAR TODO
	public void plantarTodo () {
		float dineroCoste = 0f;
		foreach (GameObject sector in huertas) {
			// Only plots in state 1 are planted, and the values they return are summed into the
			// cost shown.
			if (sector.GetComponent<Huerta>().estado == 1) {
				dineroCoste += sector.GetComponent<Huerta>().plantarHuerta (false);
			}
		}
		
		// The floating text appears only on the garden screen, index 2; the planting still runs on
		// other screens.
		if (Globals.pantallaActual == 2) {
			// Instanciar texto
			Vector3 posicion = new Vector3 (posicionCentralHuerta.position.x, posicionCentralHuerta.position.y, 
			                                textoHuertaRecogida.transform.position.z);
			// Keeps the prefab's z, so the text draws at the prefab's depth while sitting at the
			// garden centre.
			GameObject txt = Instantiate (textoHuertaRecogida, posicion, Quaternion.identity) as GameObject;
			txt.GetComponent<TxtHuertaRecogida>().establecerTexto ("- $" + Utils.representarNumero (dineroCoste));
		}
	}

	public void recogerTodo () {
		float dineroGanado = 0f;
		foreach (GameObject sector in huertas) {
			if (sector.GetComponent<Huerta>().estado == 3) {
				dineroGanado += sector.GetComponent<Huerta>().recogerHuerta (false);

				// Compares the running total, so the achievement is raised as soon as this call's
				// sum reaches MONEY_ACHIEV_16. It is raised again for each later plot harvested in
				// the same call.
				if (dineroGanado >= Achievements.MONEY_ACHIEV_16) {
					GameControllerHotel.game.achievs.raiseAchievement16 ();
				}
			}
		}

		if (Globals.pantallaActual == 2) {
			// Instanciar texto
			Vector3 posicion = new Vector3 (posicionCentralHuerta.position.x, posicionCentralHuerta.position.y, 
			                                textoHuertaRecogida.transform.position.z);
			GameObject txt = Instantiate (textoHuertaRecogida, posicion, Quaternion.identity) as GameObject;
			txt.GetComponent<TxtHuertaRecogida>().establecerTexto ("+ $" + Utils.representarNumero (dineroGanado));
		}
	}

	public IEnumerator autoFarm () {
		while (true) {
			// Reset each cycle, so the text shows only this pass's harvest. Planting costs are not
			// counted in it.
			float dineroGanado = 0f;
			// intervaloAutofarm is read on every pass, so a changed interval applies from the next
			// wait.
			yield return new WaitForSeconds (Globals.intervaloAutofarm);

			foreach (GameObject sector in huertas) {
				if (sector.GetComponent<Huerta>().estado == 3) {
					dineroGanado += sector.GetComponent<Huerta>().recogerHuerta (false);
				}
			}

			// Harvesting runs before planting, so any plot that harvesting leaves in state 1 is
			// replanted in the same pass.
			foreach (GameObject sector in huertas) {
				if (sector.GetComponent<Huerta>().estado == 1) {
					sector.GetComponent<Huerta>().plantarHuerta(false);
				}
			}

			if (Globals.pantallaActual == 2) {
				// Instanciar texto
				Vector3 posicion = new Vector3 (posicionCentralHuerta.position.x, posicionCentralHuerta.position.y,
                    textoHuertaRecogida.transform.position.z);
				GameObject txt = Instantiate (textoHuertaRecogida, posicion, Quaternion.identity) as GameObject;
				txt.GetComponent<TxtHuertaRecogida>()
                    .establecerTexto ("+ $" + Utils.representarNumero (dineroGanado));
			}
		}
	}

	private void actualizarIconos () {
		// Button states follow the Globals flags every frame.
		if (Globals.habilitadoPlantarTodo) {
			btnPlantarTodo.interactable = true;
		} else {
			btnPlantarTodo.interactable = false;
		}
		
		if (Globals.habilitadoRecogerTodo) {
			btnRecogerTodo.interactable = true;
		} else {
			btnRecogerTodo.interactable = false;
		}
	}

	// ************ GUARDAR EL PROGRESO ******************

	public void saveData () {
		// Writes two keys: the upgrade values and the plot ownership matrix.
		saveUpgrades ();
		saveMatriz ();
	}

	private void saveUpgrades () {
		// Ten values in fixed order, each followed by a comma. nivelUpgrade5 and the autofarm
		// price come after the four prices, and loadUpgrades reads them at indices 8 and 9.
		stringHuertaUpgrades = string.Empty;

		List<float> auxLista = new List<float>();
		
		auxLista.Add (UpgradesHuerta.nivelUpgrade1);
		auxLista.Add (UpgradesHuerta.nivelUpgrade2); 
		auxLista.Add (UpgradesHuerta.nivelUpgrade3);
		auxLista.Add (UpgradesHuerta.nivelUpgrade4);
		auxLista.Add (UpgradesHuerta.PRECIO_UPDATE_CASH);
		auxLista.Add (UpgradesHuerta.PRECIO_UPDATE_TIEMPO_CRECIMIENTO);
		auxLista.Add (UpgradesHuerta.PRECIO_UPDATE_PLANTAR_TODO);
		auxLista.Add (UpgradesHuerta.PRECIO_UPDATE_RECOGER_TODO);
		auxLista.Add (UpgradesHuerta.nivelUpgrade5);
		auxLista.Add (UpgradesHuerta.PRECIO_UPDATE_AUTOFARM);
		
		foreach (float aux in auxLista) {
			stringHuertaUpgrades += aux.ToString (CultureInfo.InvariantCulture) + ",";
		}
		
		PlayerPrefs.SetString ("huertaUpgrades", stringHuertaUpgrades);
		PlayerPrefs.Save ();
	}

	private void saveMatriz () {
		// One character per plot in list order, 1 for bought and 0 otherwise, so five plots with
		// the first two bought give 11000.
		stringHuertaMatriz = string.Empty;

		foreach (GameObject aux in huertas) {
			if (aux.GetComponent<Huerta> ().comprada) {
				stringHuertaMatriz += "1";
			} else {
				stringHuertaMatriz += "0";
			}
		}

		PlayerPrefs.SetString ("huertaMatriz", stringHuertaMatriz);
		PlayerPrefs.Save ();
	}

	public void loadData () {
		loadUpgrades ();
		loadMatriz ();
	}

	private void loadUpgrades () {
		if (PlayerPrefs.HasKey ("huertaUpgrades")) {
			// The trailing comma leaves an empty last element, which the Length-1 bound skips. A
			// shorter saved string leaves later fields untouched.
			string[] datos = PlayerPrefs.GetString ("huertaUpgrades").Split (',');
			
			for (int i=0; i<datos.Length-1; i++) {
				if (i == 0) {
					UpgradesHuerta.nivelUpgrade1 = float.Parse (datos[0], CultureInfo.InvariantCulture);
				} if (i == 1) {
					UpgradesHuerta.nivelUpgrade2 = float.Parse (datos[1], CultureInfo.InvariantCulture);
				} if (i == 2) {
					UpgradesHuerta.nivelUpgrade3 = float.Parse (datos[2], CultureInfo.InvariantCulture);
				} if (i == 3) {
					UpgradesHuerta.nivelUpgrade4 = float.Parse (datos[3], CultureInfo.InvariantCulture);
				} if (i == 4) {
					UpgradesHuerta.PRECIO_UPDATE_CASH = float.Parse (datos[4], CultureInfo.InvariantCulture);
				} if (i == 5) {
					UpgradesHuerta.PRECIO_UPDATE_TIEMPO_CRECIMIENTO = float.Parse (datos[5], CultureInfo.InvariantCulture);
				} if (i == 6) {
					UpgradesHuerta.PRECIO_UPDATE_PLANTAR_TODO = float.Parse (datos[6], CultureInfo.InvariantCulture);
				} if (i == 7) {
					UpgradesHuerta.PRECIO_UPDATE_RECOGER_TODO = float.Parse (datos[7], CultureInfo.InvariantCulture);
				} if (i == 8) {
					UpgradesHuerta.nivelUpgrade5 = float.Parse (datos[8], CultureInfo.InvariantCulture);
				} if (i == 9) {
					UpgradesHuerta.PRECIO_UPDATE_AUTOFARM = float.Parse (datos[9], CultureInfo.InvariantCulture);
				}
				
			}

			// Applies the restored values; without the key, this is not called here.
			upgrades.inicializar ();
		}
	}

	private void loadMatriz () {
		if (PlayerPrefs.HasKey ("huertaMatriz")) {
			string huertaMatriz = PlayerPrefs.GetString ("huertaMatriz");

			int i = 0;
			// Character i maps to plot i, so the saved string must not be longer than the plot
			// list. Any character other than 1 leaves the plot as iniciar left it.
			foreach (char c in huertaMatriz) {
				if (c == '1') {
					huertas[i].GetComponent<Huerta>().comprar ();
				}

				i++;
			}
		}
	}

}

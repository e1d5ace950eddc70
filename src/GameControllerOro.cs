/*
 * Runs the gold mine: inicializar spawns one inactive miner at each child of
 * posicionesMinerosObject, parents them under Mina, then loads the saved upgrades and reactivates
 * as many miners as Globals.nMineros holds. addMiner switches on the next inactive miner and
 * starts its timer, charging and raising precioMinero unless the miner is free. Each frame the buy
 * button is enabled only when the price is affordable and not every miner is active. Upgrades are
 * saved and loaded by position as comma-separated floats under the PlayerPrefs key "oro".
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Globalization;



public class GameControllerOro : MonoBehaviour
	
{	
	
	public static GameControllerOro gameOro;
	public int trabajadoresOro;
	public int trabajadoresOroMax;
	public GameObject minero;
	public GameObject posicionesMinerosObject;
	public Button btnNewMiner;	
	public GameObject Mina;
	private string stringGold = string.Empty;

	public UpgradesOro upgrades;

	public List<GameObject> mineros;
		
		
	void Awake () {
		gameOro = this;
		this.upgrades = this.GetComponent<UpgradesOro>();
	}
	
	/// <summary>
	/// obtenerMineros must run first, because loadData replays addMiner over the mineros list.
	/// </summary>
	public void inicializar(){
		obtenerMineros ();
		loadData ();
	}
	
	void Update () {
		actualizarIconos();		
	}

	

	private void obtenerMineros(){	
		//Instanciar mineros en cada una de las posiciones
		this.mineros = new List<GameObject> ();
		// One miner per position child, so trabajadoresOroMax equals the number of positions.
		foreach(Transform p in this.posicionesMinerosObject.transform){
			GameObject m = Instantiate(this.minero, p.position,
				p.rotation) as GameObject;

			//Asignar como la mina como su padre
			m.transform.SetParent(Mina.transform); 
			// Starts inactive so that addMiner's activeInHierarchy test picks it up as available.
			m.SetActive(false); 
			this.mineros.Add(m);
		}
		this.trabajadoresOroMax = this.mineros.Count;
	}


	//addMiner
	public void addMiner (bool gratis) {
		// Takes the first inactive miner. A paid call does not compare dinero with the price here;
		// actualizarIconos only enables btnNewMiner when the price is affordable.
		foreach(GameObject m in this.mineros){
			if(!m.activeInHierarchy){
				m.SetActive(true);
				m.GetComponent<Minero>().activar();
				if(!gratis){
					//Restar precio y aumentar para la próxima compra
					Globals.dinero -= Globals.precioMinero;							
					// The price grows by 1.35 each time, for example 2400, then 3240, then 4374.
					Globals.precioMinero *= Globals.MULT_CREAR_MINERO;
				}
									
				this.trabajadoresOro++;
				// Globals.nMineros mirrors the active count, and loadData uses it to rebuild the
				// mine.
				Globals.nMineros = this.trabajadoresOro;
				break;
			}
		}	

		//Comprobar si todos los mineros están creados
		if(this.trabajadoresOro >= this.trabajadoresOroMax){
			Globals.creadosTodosMineros=true;
		}
	}


	//Actualizar iconos
	private void actualizarIconos(){
		//Activar o desactivar botones
		if(Globals.dinero >= Globals.precioMinero && this.trabajadoresOro < this.trabajadoresOroMax){
			this.btnNewMiner.GetComponent<Button> ().interactable = true;
		}else{
			this.btnNewMiner.GetComponent<Button> ().interactable = false;
		}

	}

	public void saveData(){
		// Cleared first so that repeated saves do not append.
		this.stringGold = string.Empty;
		
		List<float> aux = new List<float> ();
		
		// The order of these six values must match indices 0 to 5 in loadData.
		aux.Add(UpgradesOro.nivelUpgrade1);
		aux.Add(UpgradesOro.nivelUpgrade2);
		aux.Add(UpgradesOro.nivelUpgrade3);
		
		aux.Add(UpgradesOro.PRECIO_UPDATE_ORO_CLICK);
		aux.Add(UpgradesOro.PRECIO_UPDATE_ORO_MINERO);
		aux.Add(UpgradesOro.PRECIO_UPDATE_INTERVALO_MINERO);

		
		
		foreach(float value in aux){
			this.stringGold += value.ToString(CultureInfo.InvariantCulture) + ",";
		}						
		
		PlayerPrefs.SetString("oro", stringGold);
		PlayerPrefs.Save();
	}
	
	private void loadData(){
		
		
		if (PlayerPrefs.HasKey ("oro")) {	
			string[] aux1 = PlayerPrefs.GetString("oro").Split(',');
			// Length-1 skips the empty part left by the trailing comma.
			for(int i = 0; i < aux1.Length-1; i++){
				if(i == 0){ UpgradesOro.nivelUpgrade1 = float.Parse(aux1[0], CultureInfo.InvariantCulture);}
				if(i == 1){ UpgradesOro.nivelUpgrade2 = float.Parse(aux1[1], CultureInfo.InvariantCulture);}
				if(i == 2){ UpgradesOro.nivelUpgrade3 = float.Parse(aux1[2], CultureInfo.InvariantCulture);}
				
				if(i == 3){ UpgradesOro.PRECIO_UPDATE_ORO_CLICK = float.Parse(aux1[3], CultureInfo.InvariantCulture);}
				if(i == 4){ UpgradesOro.PRECIO_UPDATE_ORO_MINERO = float.Parse(aux1[4], CultureInfo.InvariantCulture);}
				if(i == 5){ UpgradesOro.PRECIO_UPDATE_INTERVALO_MINERO = float.Parse(aux1[5], CultureInfo.InvariantCulture);}				
			}						
			// The upgrades are initialised before the miners are replayed.
			this.upgrades.inicializar();
			
			// The counter is reset because each addMiner sets nMineros again. If the saved count
			// is larger than the number of miners, the extra calls find no inactive miner, and
			// nMineros ends at the real count.
			int contaMineros = (int)Globals.nMineros;
			Globals.nMineros = 0;
			for(int i = 0; i < contaMineros; i++){
				this.addMiner(true);
			}

			
		}
		
	}
}

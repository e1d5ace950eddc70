/*
 * Runs the pool business: inicializar collects every child of pistasObject as a lane, turns them
 * off, restores saved upgrades and bought lanes (or grants the first lane), then starts an endless
 * client loop. Each pass of recibirClientes spawns a client when some bought, active lane has a
 * usable slot, and ocuparPista puts a client in the first such lane. Slot 0 is always usable,
 * while slots 1 and 2 count only when Globals.habilitadaPos1 or Globals.habilitadaPos2 is set.
 * Lanes are bought in hierarchy order, and the upgrades are saved and loaded by position under the
 * PlayerPrefs key "piscina".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Globalization;



public class GameControllerPiscina : MonoBehaviour
	
{	
	
	public static GameControllerPiscina gamePiscina;
	public GameObject piscina;
	public GameObject pistasObject;
	public List<GameObject> pistas;
	public GameObject[] posicionesTrampolinPista0;
	public GameObject[] posicionesTrampolinPista1;
	public GameObject[] posicionesTrampolinPista2;
	public GameObject[] posicionesTrampolinPista3;
	public GameObject[] posicionesTrampolinPista4;
	public Transform posInicial;
	public Transform posFinal;
	public GameObject cliente;
	public Button btnNuevaPista;	
	public string piscinaString = string.Empty;
	public GameObject panelUpgrades;

	public UpgradesPiscina upgrades;
	public Sprite nuevaPista;
	public bool hayClienteDentro;
	public PopUp popUp;
		
		
	void Awake () {
		gamePiscina = this;
		this.upgrades = this.GetComponent<UpgradesPiscina>();
		this.popUp = this.GetComponent<PopUp>();
	}
	
	void Update () {
		actualizarIconos();		
	}
	
	/// <summary>
	/// The coroutine starts last, so its first check already sees the lanes bought by loadData. It
	/// is started by name, and each call to inicializar starts another loop.
	/// </summary>
	public void inicializar(){
		this.pistas = new List<GameObject>();
		obtenerPistas();
		apagarTodasPistas();
		loadData ();
		StartCoroutine("recibirClientes");


	}
	
	//Coger todas las pistas
	private void obtenerPistas(){
		
		// Hierarchy order decides the order of purchase and of occupancy.
		foreach(Transform pistaTransform in this.pistasObject.transform){
			pistas.Add(pistaTransform.gameObject);
		}

		foreach(GameObject pista in pistas){
			pista.GetComponent<SpriteRenderer> ().sortingLayerName = "Piscina";
			pista.GetComponent<SpriteRenderer> ().sortingOrder = 0;
		}
	}
	
	//apagar todas las pistas
	private void apagarTodasPistas(){
		
		foreach(GameObject pista in pistas){			
			pista.GetComponent<PistaPiscina>().apagar();
		}
	}
	
	/// <summary>
	/// Clients spawn at the prefab's own position. hayClienteDentro is set to true here and is
	/// never cleared in this class.
	/// </summary>
	private IEnumerator recibirClientes(){
		while(true){			
			if(hayPistasLibres()){				
				Instantiate(this.cliente, this.cliente.transform.position,
				            Quaternion.identity);
				
				hayClienteDentro = true;						
			}

			// The wait happens whether or not a client was spawned, so lanes are checked at most
			// once per wait. With an interval of 40, each wait lasts between 40 and 42 seconds.
			yield return new WaitForSeconds(Random.Range(Globals.intervaloClientesPiscina, Globals.intervaloClientesPiscina+2));
		}
	}
	
	/// <summary>
	/// Uses the same slot test as hayPistasLibres but skips the activeSelf check. If no lane
	/// qualifies, nothing happens.
	/// </summary>
	public void ocuparPista(){
		foreach(GameObject p in this.pistas){
			if(p.GetComponent<PistaPiscina>().comprada){
				if(p.GetComponent<PistaPiscina>().vacante0 || 
				   (p.GetComponent<PistaPiscina>().vacante1 && Globals.habilitadaPos1) ||
				   (p.GetComponent<PistaPiscina>().vacante2 && Globals.habilitadaPos2)){
					p.GetComponent<PistaPiscina>().alojar();
					break;
				}
			}
		}
	}
		


	/// <summary>
	/// The price grows by 2.5 each time, for example 32000, then 80000, then 200000. popUp texts
	/// are refreshed after the price changes.
	/// </summary>
	public void comprarPista(){
		//Recorrer pistas y activar siguiente
		foreach(GameObject p in this.pistas){
			if(!p.GetComponent<PistaPiscina>().comprada){
				if(Globals.dinero >= Globals.precioConstruirPista){
					p.GetComponent<PistaPiscina>().encender();
					Globals.pistasCompradas++;
					Globals.dinero -= Globals.precioConstruirPista;							
					Globals.precioConstruirPista *= Globals.MULT_CONSTRUIR_PISTA;
					gamePiscina.popUp.actualizarTextos();
				}
				// Stops at the first unbought lane even when it was not affordable.
				break;
			}
		}			
	}

	/// <summary>
	/// Marks the next lane as bought without touching dinero or the price. When every lane is
	/// already bought, it does nothing.
	/// </summary>
	public void comprarPistaFree(){
		foreach(GameObject p in this.pistas){
			if(!p.GetComponent<PistaPiscina>().comprada){				
					p.GetComponent<PistaPiscina>().encender();
					Globals.pistasCompradas++;
							break;				
			}
		}
	}

	//Comprobar si hay alguna pista libre
	public bool hayPistasLibres(){
		// True only for a bought, active lane with a slot that is both vacant and enabled.
		bool libre = false;
		
		foreach(GameObject p in this.pistas){
			if(p.activeSelf && p.GetComponent<PistaPiscina>().comprada){
				if(p.GetComponent<PistaPiscina>().vacante0 ||
				   (p.GetComponent<PistaPiscina>().vacante1 && Globals.habilitadaPos1) ||
				   (p.GetComponent<PistaPiscina>().vacante2 && Globals.habilitadaPos2)){
					libre = true;
					break;
				}
			}
		}
		return libre;
	}
	
	/// <summary>
	/// Looks only at activeSelf. An empty list returns true.
	/// </summary>
	public bool todasPistasCompradas(){
		bool comprada = true;
		
		foreach(GameObject p in this.pistas){
			if(!p.activeSelf){
				comprada = false;
			}
		}
		return comprada;
	}
	
	//Actualizar iconos
	private void actualizarIconos(){
		//Activar o desactivar botones
		if(Globals.dinero >= Globals.precioConstruirPista){			
			this.btnNuevaPista.GetComponent<Button> ().interactable = true;
		}else{
			this.btnNuevaPista.GetComponent<Button> ().interactable = false;
		}		
	}
	
	public void saveData(){
		// Cleared first so that repeated saves do not append.
		this.piscinaString = string.Empty;
		
		List<float> aux = new List<float> ();
		
		// The order of these eight values must match indices 0 to 7 in loadData.
		aux.Add(UpgradesPiscina.nivelUpgrade1);
		aux.Add(UpgradesPiscina.nivelUpgrade2);
		aux.Add(UpgradesPiscina.nivelUpgrade3);
		aux.Add(UpgradesPiscina.nivelUpgrade4);
		
		aux.Add(UpgradesPiscina.PRECIO_UPDATE_CASH);
		aux.Add(UpgradesPiscina.PRECIO_UPDATE_CLIENTRATE);
		aux.Add(UpgradesPiscina.PRECIO_UPDATE_CLIENTTIME);
		aux.Add(UpgradesPiscina.PRECIO_UPDATE_NADADORES_PISTA);
				
		
		
		foreach(float value in aux){
			this.piscinaString += value.ToString(CultureInfo.InvariantCulture) + ",";
		}


		
		PlayerPrefs.SetString("piscina", piscinaString);
		PlayerPrefs.Save();
	}
	
	public void loadData(){
		
		
		// Restoring also needs Globals.compradaPiscina. Without it, the branch below runs even
		// when a save exists.
		if (PlayerPrefs.HasKey ("piscina") && Globals.compradaPiscina) {	
			string[] aux1 = PlayerPrefs.GetString("piscina").Split(',');
			// Length-1 skips the empty part after the trailing comma.
			for(int i = 0; i < aux1.Length-1; i++){
				if(i == 0){ UpgradesPiscina.nivelUpgrade1 = float.Parse(aux1[0], CultureInfo.InvariantCulture);}
				if(i == 1){ UpgradesPiscina.nivelUpgrade2 = float.Parse(aux1[1], CultureInfo.InvariantCulture);}
				if(i == 2){ UpgradesPiscina.nivelUpgrade3 = float.Parse(aux1[2], CultureInfo.InvariantCulture);}
				if(i == 3){ UpgradesPiscina.nivelUpgrade4 = float.Parse(aux1[3], CultureInfo.InvariantCulture);}
				
				if(i == 4){ UpgradesPiscina.PRECIO_UPDATE_CASH = float.Parse(aux1[4], CultureInfo.InvariantCulture);}
				if(i == 5){ UpgradesPiscina.PRECIO_UPDATE_CLIENTRATE = float.Parse(aux1[5], CultureInfo.InvariantCulture);}
				if(i == 6){ UpgradesPiscina.PRECIO_UPDATE_CLIENTTIME = float.Parse(aux1[6], CultureInfo.InvariantCulture);}
				if(i == 7){ UpgradesPiscina.PRECIO_UPDATE_NADADORES_PISTA = float.Parse(aux1[7], CultureInfo.InvariantCulture);}
			}			
			
			
			// The counter is reset because each comprarPistaFree adds one. For example, a saved 2
			// rebuilds two lanes and ends at 2 again. Here lanes are replayed before
			// upgrades.inicializar.
			float contaPistas = Globals.pistasCompradas;
			Globals.pistasCompradas = 0;
			for(int i = 0; i < contaPistas; i++){
				this.comprarPistaFree();
			}

			this.upgrades.inicializar();
		}else{
			// On purchase (the flag is set after inicializar) or with no save, the first lane is
			// granted for free, so pistasCompradas starts at 1.
			this.comprarPistaFree();
		}
		
	}
}

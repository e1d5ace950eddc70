/*
 * Runs the clothing branch of the game: fabric is bought or produced each second, made into caps,
 * shirts, trousers and socks, and queued for sale. Stock, money, prices and rates live in Globals,
 * while progress values, producing flags and the sale queue count live on this component.
 * inicializar must be called to start the fabric and sale loops; Update then refreshes every label
 * and button each frame. Buttons start one manual run per product through crearProducto, or buy
 * auto production, which stops the manual runs and makes all four products in one loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameControllerRopa : MonoBehaviour {

	//producto
	public float progresoCaps;
	public float progresoShirts;
	public float progresoTrousers;
	public float progresoSocks;
	/// <summary>
	/// Progress of the sale clock from 0 to 1, drawn on the reloj image; one queued entry is paid
	/// each time it reaches 1.
	/// </summary>
	public float progresoReloj;

	//-- iconos
	public Button btnCreateFabric;
	public Button btnUpgradeFabrica;
	public Button btnWorkers;
	public Button btnCaps;
	public Button btnShirts;
	public Button btnTrousers;
	public Button btnSocks;
	public Button btnSellCaps;
	public Button btnSellShirts;
	public Button btnSellTrousers;
	public Button btnSellSocks;
	public Button btnAutoProduccion;

	//-- textos
	public Text txtCreateFabric;
	public Text txtTotalFabric;
	public Text txtFactory;
	public Text txtWorkers;
	public Text txtCaps;
	public Text txtShirts;
	public Text txtTrousers;
	public Text txtSocks;
	public Text txtSellCaps;
	public Text txtSellShirts;
	public Text txtSellTrousers;
	public Text txtSellSocks;
	//--

	//-- imagenes
	public Image barraProgresoCaps;
	public Image barraProgresoShirts;
	public Image barraProgresoTrousers;
	public Image barraProgresoSocks;
	public Image reloj;
	//--

	//-- booleanos
	public bool produciendoCap;
	public bool produciendoShirt;
	public bool produciendoTrousers;
	public bool produciendoSocks;

	//-- gameObjects
	public GameObject itemSell;
	/// <summary>
	/// Parent of the queued ItemSell entries; vender pays its child 0 whenever itemsEnCola is above
	/// zero, so that count must match the children here.
	/// </summary>
	public GameObject panelSell;

	//Variables varias
	public int itemsEnCola;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// actualizarProgresos is empty, so the bars change only inside the coroutines.
		actualizarProgresos();
		actualizarIconos();
	}
	//------------------------------

	//------- funciones ------------
	//Inicializar
	public void inicializar(){
		// Clears the four product bars and the sale clock, then starts the fabric and sale loops
		// by name.
		progresoCaps = 0;
		progresoShirts = 0;
		progresoTrousers = 0;
		progresoSocks = 0;
		barraProgresoCaps.fillAmount = progresoCaps;
		barraProgresoShirts.fillAmount = progresoShirts;
		barraProgresoTrousers.fillAmount = progresoTrousers;
		barraProgresoSocks.fillAmount = progresoSocks;
		progresoReloj = 0;
		StartCoroutine("producirFabric");
		StartCoroutine("vender");
	}
	//---

	//actualiza los progresos de las barras
	void actualizarProgresos(){

	}
	//---

	//onClick próductos------------------------
	public void sumarFabric(){
		// The cost is the unit price times the batch, so a price of 2 and 10 per click needs 20
		// money and adds 10 fabric.
		if(Globals.dinero>=Globals.precioFabric*Globals.fabricPerClick){
			Globals.fabric+=Globals.fabricPerClick;
			Globals.dinero-=Globals.precioFabric*Globals.fabricPerClick;
		}
	}

	public void addWorker(){
		if(Globals.dinero>=Globals.precioTrabajadorRopa){
			Globals.trabajadoresRopa++;
			Globals.dinero-=Globals.precioTrabajadorRopa;
			// Each hire raises the next price, for example 100 with a multiplier of 1.5 becomes
			// 150.
			Globals.precioTrabajadorRopa*=Globals.MULT_PRECIO_TRABAJADOR_ROPA;
		}
	}

	public void upgradeFabrica(){
		if(Globals.dinero >= Globals.precioUpgradeFabrica){
			Globals.nivelFabricaTela++;
			// The first upgrade sets the output per level to 1; producirFabric adds output times
			// level, so level 3 gives 3 fabric per second.
			if(Globals.nivelFabricaTela==1){
				Globals.produccionFabricaTela = 1;
			}
			Globals.dinero -= Globals.precioUpgradeFabrica;
			Globals.precioUpgradeFabrica *= Globals.MULT_UPGRADE_FABRICA_ROPA;
		}
	}

	public void activarAutoProduccion(){
		// A one-time purchase: the flag blocks a second charge and a second autoProduccion loop.
		if(!Globals.autoCrearProductos && Globals.dinero>=Globals.precioAutoCrearProductos){
			Globals.dinero-=Globals.precioAutoCrearProductos;
			Globals.autoCrearProductos = true;
			StartCoroutine("autoProduccion");
		}
	}

	/// <summary>
	/// Adds output times level to fabric once per second for as long as the component runs; while
	/// the level is 0 nothing is added.
	/// </summary>
	IEnumerator producirFabric(){
		while(true){
			yield return new WaitForSeconds(1);
			Globals.fabric += Globals.produccionFabricaTela*Globals.nivelFabricaTela;
		}
	}
	//----
	//---

	//IEnumerators productos
	IEnumerator vender(){
		// Each frame, while entries are queued, the clock advances by velocidadVentaRopa per
		// second, so 0.5 pays one entry every 2 seconds. New entries are parented last, so child 0
		// is the oldest and is paid first; the clock returns to 0 on each sale and any overshoot
		// is dropped.
		while(true){
			yield return null;
			if(itemsEnCola>0){
				progresoReloj += Globals.velocidadVentaRopa*Time.deltaTime;
				reloj.fillAmount = progresoReloj;
				if(progresoReloj >=1){
					GameObject itemParaVender = panelSell.transform.GetChild(0).gameObject;
					itemParaVender.GetComponent<ItemSell>().vender();
					itemsEnCola--;
					progresoReloj=0;
				}
			}
		}
	}

	/// <summary>
	/// Maps 0 to 3 onto caps, shirts, trousers and socks; any other value does nothing. It checks
	/// no fabric or workers itself and relies on actualizarIconos enabling the buttons only when a
	/// run can be paid.
	/// </summary>
	public void crearProducto(int prod){
		switch(prod){
			case 0:
				StartCoroutine("producirCap");
				break;
			case 1:
				StartCoroutine("producirShirt");
				break;
			case 2:
				StartCoroutine("producirTrousers");
				break;
			case 3:
				StartCoroutine("producirSocks");
				break;
		}
	}

	/// <summary>
	/// Same 0 to 3 mapping as crearProducto. Each case sells the whole stock as one queued entry,
	/// so 5 caps at a value of 3 become one entry worth 15; the stock drops to 0 at once, but the
	/// money arrives only when vender pays the entry.
	/// </summary>
	public void venderProductos(int prod){
		switch(prod){
			case 0:
				//sacar el producto de la lista
				GameObject dinero = Instantiate(itemSell,new Vector3(0,0,0),itemSell.transform.rotation) as GameObject;
				dinero.transform.SetParent(panelSell.transform);
				dinero.GetComponent<ItemSell>().configurar(Globals.caps,Globals.caps*Globals.valorCap,0);
				Globals.caps=0;
				itemsEnCola++;
				break;
			case 1:
				dinero = Instantiate(itemSell,new Vector3(0,0,0),itemSell.transform.rotation) as GameObject;
				dinero.transform.SetParent(panelSell.transform);
				dinero.GetComponent<ItemSell>().configurar(Globals.shirts,Globals.shirts*Globals.valorShirt,1);
				Globals.shirts=0;
				itemsEnCola++;
				break;
			case 2:
				dinero = Instantiate(itemSell,new Vector3(0,0,0),itemSell.transform.rotation) as GameObject;
				dinero.transform.SetParent(panelSell.transform);
				dinero.GetComponent<ItemSell>().configurar(Globals.trousers,Globals.trousers*Globals.valorTrousers,2);
				Globals.trousers=0;
				itemsEnCola++;
				break;
			case 3:
				dinero = Instantiate(itemSell,new Vector3(0,0,0),itemSell.transform.rotation) as GameObject;
				dinero.transform.SetParent(panelSell.transform);
				dinero.GetComponent<ItemSell>().configurar(Globals.socks,Globals.socks*Globals.valorSocks,3);
				Globals.socks=0;
				itemsEnCola++;
				break;
		}
	}

	/// <summary>
	/// Replaces the manual coroutines with one loop for all four products: manual runs are stopped
	/// by the names they were started with, their progress is cleared, and the producing flags are
	/// set so the manual buttons stay off.
	/// </summary>
	IEnumerator autoProduccion(){
		//desactivo las corutinas de control manual
		StopCoroutine("producirCap");
		StopCoroutine("producirShirt");
		StopCoroutine("producirTrousers");
		StopCoroutine("producirSocks");
		//inicializo las variables de progreso
		progresoCaps=0;
		progresoShirts=0;
		progresoTrousers=0;
		progresoSocks=0;
		barraProgresoCaps.fillAmount = 0;
		barraProgresoShirts.fillAmount = 0;
		barraProgresoTrousers.fillAmount = 0;
		barraProgresoSocks.fillAmount = 0;

		//las produccione se activan desde el principio
		produciendoCap = true;
		produciendoShirt = true;
		produciendoTrousers = true;
		produciendoSocks = true;
		while(true){
			yield return null;
			//incrementa los progresos por separado, comprobando antes
			if(Globals.fabric >= Globals.precioCap){
				progresoCaps+=Globals.trabajadoresRopa*Globals.velProdCaps*Time.deltaTime;
			}
			if(Globals.fabric >= Globals.precioShirt){
				progresoShirts+=Globals.trabajadoresRopa*Globals.velProdShirts*Time.deltaTime;
			}
			if(Globals.fabric >= Globals.precioTrousers){
				progresoTrousers+=Globals.trabajadoresRopa*Globals.velProdTrousers*Time.deltaTime;
			}
			if(Globals.fabric >= Globals.precioSocks){
				progresoSocks+=Globals.trabajadoresRopa*Globals.velProdSocks*Time.deltaTime;
			}
			//si los progresos superan los precios los complemento, pongo la produccion a 0 y sumo 1 a el producto final
			if(progresoCaps>=1 && Globals.fabric>=Globals.precioCap){
				Globals.caps+=1; 
				Globals.fabric-= Globals.precioCap;
				progresoCaps=0;
			}
			if(progresoShirts>=1 && Globals.fabric>=Globals.precioShirt){
				Globals.shirts+=1; 
				Globals.fabric-= Globals.precioShirt;
				progresoShirts=0;
			}
			if(progresoTrousers>=1 && Globals.fabric>=Globals.precioTrousers){
				Globals.trousers+=1; 
				Globals.fabric-= Globals.precioTrousers;
				progresoTrousers=0;
			}
			if(progresoSocks>=1 && Globals.fabric>=Globals.precioSocks){
				Globals.socks+=1; 
				Globals.fabric-= Globals.precioSocks;
				progresoSocks=0;
			}

			barraProgresoCaps.fillAmount = progresoCaps;
			barraProgresoShirts.fillAmount = progresoShirts;
			barraProgresoTrousers.fillAmount = progresoTrousers;
			barraProgresoSocks.fillAmount = progresoSocks;

		}

	}

	//Producimos caps
	IEnumerator producirCap(){
		//Se resta el fabric
		produciendoCap = true;
		// Fabric is paid once, before any progress; the run then advances by workers times
		// velProdCaps per second, so 1 worker at 0.5 takes 2 seconds.
		Globals.fabric-=Globals.precioCap;
		//Bucle mientras el progreso llegue al 100%
		while(progresoCaps<1){
			yield return null;
			progresoCaps+=Globals.trabajadoresRopa*Globals.velProdCaps*Time.deltaTime;
			if(progresoCaps>=1){
				// With auto production on, progress goes back to 0 and the loop continues;
				// otherwise the loop ends with progress at 1 or more.
				if(Globals.autoCrearProductos){
					progresoCaps = 0;
				}
				Globals.caps+=1;
			}
			barraProgresoCaps.fillAmount = progresoCaps;
		}
		//Cuando llega al 100% se pone a 0, se suma una cap y no se está produciendo
		if(!Globals.autoCrearProductos)
			progresoCaps=0;
		produciendoCap = false;
	}

	/// <summary>
	/// Same steps as producirCap, using the shirt price, rate, bar and stock.
	/// </summary>
	IEnumerator producirShirt(){
		produciendoShirt = true;
		Globals.fabric-=Globals.precioShirt;
		while(progresoShirts<1){
			yield return null;
			progresoShirts+=Globals.trabajadoresRopa*Globals.velProdShirts*Time.deltaTime;
			if(progresoShirts>=1){
				if(Globals.autoCrearProductos){
					progresoShirts = 0;
				}
				Globals.shirts+=1;
			}
			barraProgresoShirts.fillAmount = progresoShirts;
		}
		if(!Globals.autoCrearProductos)
			progresoShirts=0;
		produciendoShirt = false;
	}

	/// <summary>
	/// Same steps as producirCap, using the trousers price, rate, bar and stock.
	/// </summary>
	IEnumerator producirTrousers(){
		produciendoTrousers = true;
		Globals.fabric-=Globals.precioTrousers;
		while(progresoTrousers<1){
			yield return null;
			progresoTrousers+=Globals.trabajadoresRopa*Globals.velProdTrousers*Time.deltaTime;
			if(progresoTrousers>=1){
				if(Globals.autoCrearProductos){
					progresoTrousers = 0;
				}
				Globals.trousers+=1;
			}
			barraProgresoTrousers.fillAmount = progresoTrousers;
		}
		if(!Globals.autoCrearProductos)
			progresoTrousers=0;
		produciendoTrousers = false;
	}

	/// <summary>
	/// Same steps as producirCap, using the socks price, rate, bar and stock.
	/// </summary>
	IEnumerator producirSocks(){
		produciendoSocks = true;
		Globals.fabric-=Globals.precioSocks;
		while(progresoSocks<1){
			yield return null;
			progresoSocks+=Globals.trabajadoresRopa*Globals.velProdSocks*Time.deltaTime;
			if(progresoSocks>=1){
				if(Globals.autoCrearProductos){
					progresoSocks = 0;
				}
				Globals.socks+=1;
			}
			barraProgresoSocks.fillAmount = progresoSocks;
		}
		if(!Globals.autoCrearProductos)
			progresoSocks=0;
		produciendoSocks = false;
	}
	//-------------
	//-------------

	//------- actualizar textos y botones
	void actualizarIconos(){
		// Called every frame from Update: rewrites each label from Globals and enables each button
		// under the same condition as its handler.
		txtCreateFabric.text = "+"+Utils.representarNumero(Globals.fabricPerClick)+" Fabric($"+Utils.representarNumero(Globals.precioFabric)+")";
		txtTotalFabric.text = "Fabric: "+Utils.representarNumero(Globals.fabric)+"";
		txtFactory.text = "Fabric Factory\nLevel "+Globals.nivelFabricaTela+"(upgrade for $"+Utils.representarNumero(Globals.precioUpgradeFabrica)+")\n+ "+Utils.representarNumero(Globals.produccionFabricaTela*Globals.nivelFabricaTela)+" Fabric/sec.";
		txtWorkers.text = "Workers: "+Utils.representarNumero(Globals.trabajadoresRopa)+"\nAdd Worker for $"+Utils.representarNumero(Globals.precioTrabajadorRopa);
		txtCaps.text = "Caps: "+Utils.representarNumero(Globals.caps)+"\nManufacture Cap for "+Globals.precioCap+" Fabric.";
		txtShirts.text = "Shirts: "+Utils.representarNumero(Globals.shirts)+"\nManufacture Shirt for "+Globals.precioShirt+" Fabric.";
		txtTrousers.text = "Trousers: "+Utils.representarNumero(Globals.trousers)+"\nManufacture Trousers for "+Globals.precioTrousers+" Fabric.";
		txtSocks.text = "Socks: "+Utils.representarNumero(Globals.socks)+"\nManufacture Socks for "+Globals.precioSocks+" Fabric.";
		txtSellCaps.text = "Sell "+Utils.representarNumero(Globals.caps)+" caps for: $"+Utils.representarNumero(Globals.caps*Globals.valorCap);
		txtSellShirts.text = "Sell "+Utils.representarNumero(Globals.shirts)+" shirts for: $"+Utils.representarNumero(Globals.shirts*Globals.valorShirt);
		txtSellTrousers.text = "Sell "+Utils.representarNumero(Globals.trousers)+" trousers for: $"+Utils.representarNumero(Globals.trousers*Globals.valorTrousers);
		txtSellSocks.text = "Sell "+Utils.representarNumero(Globals.socks)+" socks for: $"+Utils.representarNumero(Globals.socks*Globals.valorSocks);
		//comprueba si puede comprar fabric
		if(Globals.dinero>=Globals.precioFabric*Globals.fabricPerClick){
			btnCreateFabric.interactable = true;
		}else{
			btnCreateFabric.interactable = false;
		}
		//comprueba si puede comprar upgrade fabrica
		if(Globals.dinero>=Globals.precioUpgradeFabrica){
			btnUpgradeFabrica.interactable = true;
		}else{
			btnUpgradeFabrica.interactable = false;
		}
		//comprueba la compra del auto producción
		if(Globals.autoCrearProductos){
			btnAutoProduccion.interactable = false;
		}
		//comprueba si tienes dinero para comprar el worker
		if(Globals.dinero>=Globals.precioTrabajadorRopa){
			btnWorkers.interactable = true;
		}else{
			btnWorkers.interactable = false;
		}
		//compruba si tienes fabric, si estás produciendo y si tienes trabajadores
		if(Globals.fabric>=Globals.precioCap&&!produciendoCap&&Globals.trabajadoresRopa>0 &&!Globals.autoCrearProductos){
			btnCaps.interactable = true;
		}else{
			btnCaps.interactable = false;
		}
		if(Globals.fabric>=Globals.precioShirt&&!produciendoShirt&&Globals.trabajadoresRopa>0 && !Globals.autoCrearProductos){
			btnShirts.interactable = true;
		}else{
			btnShirts.interactable = false;
		}
		if(Globals.fabric>=Globals.precioTrousers&&!produciendoTrousers&&Globals.trabajadoresRopa>0 && !Globals.autoCrearProductos){
			btnTrousers.interactable = true;
		}else{
			btnTrousers.interactable = false;
		}
		if(Globals.fabric>=Globals.precioSocks&&!produciendoSocks&&Globals.trabajadoresRopa>0 && !Globals.autoCrearProductos){
			btnSocks.interactable = true;
		}else{
			btnSocks.interactable = false;
		}
		// A sale can be queued only while the queue holds fewer than maxElementosSell entries.
		if(Globals.caps>=1 && itemsEnCola<Globals.maxElementosSell){
			btnSellCaps.interactable = true;
		}else{
			btnSellCaps.interactable = false;
		}
		if(Globals.shirts>=1 && itemsEnCola<Globals.maxElementosSell){
			btnSellShirts.interactable = true;
		}else{
			btnSellShirts.interactable = false;
		}
		if(Globals.trousers>=1 && itemsEnCola<Globals.maxElementosSell){
			btnSellTrousers.interactable = true;
		}else{
			btnSellTrousers.interactable = false;
		}
		if(Globals.socks>=1 && itemsEnCola<Globals.maxElementosSell){
			btnSellSocks.interactable = true;
		}else{
			btnSellSocks.interactable = false;
		}


	}
	//-------
}

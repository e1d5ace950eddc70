using UnityEngine;

/// <summary>
/// Holds only static state shared by every controller. Its initial values are the new-game
/// defaults, and the loaders overwrite them.
/// </summary>
public class Globals : MonoBehaviour {
	public static bool compradaPiscina=false;
	/// <summary>
	/// These gate swim lane slots 1 and 2 in the pool's vacancy checks.
	/// </summary>
	public static bool habilitadaPos1=false;
	public static bool habilitadaPos2=false;


	public static bool compradaHuerta=false;
	public static bool habilitadoPlantarTodo=false;
	public static bool habilitadoRecogerTodo = false;
	public static bool compradaIndieGame=false;
	public static bool compradoOro=false;
	/// <summary>
	/// This count is stored as a float and cast to int when miners are restored.
	/// </summary>
	public static float nMineros = 0;
	public static bool creadosTodosMineros = false;
	public static bool compradaMusic = false;
	public static bool compradaRopa = false;
	public static float caps;
	public static float shirts;
	public static float trousers;
	public static float socks;



public static float volumenSnd=1.0f;



	//POSICIONES
	public static int pantallaActual = 0;
	/// <summary>
	/// Seven camera positions, spaced about 10.6 units apart along x. A z of -10 keeps the camera
	/// in front of the sprites.
	/// </summary>
	public static Vector3[] posicionesCamara = new Vector3[]{new Vector3(-1.3f, 0.28f,-10),
															 new Vector3(9.26f, 0.28f, -10),
															  new Vector3(19.87f, 0.28f, -10),
															   new Vector3(30.5f, 0.28f, -10),
															   new Vector3(41f, 0.28f, -10),
															   new Vector3(51.7f, 0.28f, -10),
															    new Vector3(62.45f, 0.28f, -10)
														};

	//SOUNDS
	public static bool soundCashRegister=true;
	public static bool soundSplash=true;	
	public static bool soundMiners=true;
	public static bool soundGame = true;
	public static bool soundPop = true;
	public static bool soundAchievs = true;

	//Variables Globales
	public static float dinero 					= 700;
	public static float dia 					= 1;
	public static float segundos 				= 0;	
	public static int nAchievements 			= 0;

//HOTEL
    public static float intervaloClientesHotel 	= 40;	
	//Precio de alojarse en una habitación
	public static float precioAlquilarHabitacion 	= 45;
	//Precio por construir nueva habitacion
	public static float precioConstruirHabitacion 	= 30;

	//Tiempo de estancia de los clientes en las habitaciones
	public static float tiempoClienteHabitacion 	= 50;
	//Multiplicador del precio por construir una nueva habitacion
	public static float MULT_CONSTRUIR_HABITACION 	= 1.5f;
	public static float dineroGanadoHotel 			= 0;
	//Habitaciones Compradas
	public static float nHabitacionesCompradas		= 0;

	public static float currentRooms = 0;
	public static float nGuests = 0;
	
//PISCINA	
	
	//Precio comprar acceso a la piscina
	public static float precioPiscina 					= 80000;
	
	//Precio de ocupar una pista
	public static float precioOcuparPista 			= 110;
	//Precio por construir nueva pista
	public static float precioConstruirPista 		= 32000;
	/// <summary>
	/// Seconds before the next pool client; the actual wait is random between this value and this
	/// value plus 2.
	/// </summary>
	public static float intervaloClientesPiscina 	= 40;	
	//Tiempo de estancia de los clientes en las pistas
	public static float tiempoClientePista 			= 50;
	//Multiplicador del precio por construir una nueva pista
	public static float MULT_CONSTRUIR_PISTA 		= 2.5f;
	public static float dineroGanadoPiscina 		= 0;
	//Pistas Compradas
	public static float pistasCompradas				= 0;

	public static float nadadoresDentro = 0;


	//HUERTA 
	
	//Precio comprar acceso a la huerta
	public static float precioHuerta 				= 800000;	
	/// <summary>
	/// Huerta.crecer counts whole seconds, so a fractional value is rounded up.
	/// </summary>
	public static float tiempoCrecimientoHuerta 	= 30; //Tiempo que tarda una planta de crecer hasta poder recolectar
	public static float precioComprarHuerta 		= 110;
	public static float precioPlantarHuerta 		= 200;
	/// <summary>
	/// Plot price grows by 1.07x per purchase, e.g. 110 -&gt; 117.7.
	/// </summary>
	public static float MULT_COMPRAR_HUERTA 		= 1.07f;
	public static float beneficiosHuerta 			= 205; //Beneficios de recolectar una planta
	public static float dineroGanadoHuerta 			= 0;
	public static float sectoresComprados			= 0;
	public static bool autoFarm = false;
	public static float intervaloAutofarm = 50;

	
	//INDIE GAME
	
	//Precio comprar sala estudio programador
	public static float precioIndieCompany 				= 2000000;	
	public static float precioConstruirHabitacionProgramador 	= 110;
	public static float MULT_CONSTRUIR_HAB_PROGRAMADOR 	= 1.3f; 
	//Beneficios por cada juego completado y vendido
	public static float beneficiosJuego 			= 1500;
	public static float velocidadProgramadores		= 0.1f;
	public static float programadores 				= 0;
	public static float dineroGanadoIndie 	= 0;
	
	//ORO
	public static float precioOro 				= 5000000;		
	//Beneficios por click	
	public static float oroClick 				= 1;
	//Beneficios por minero
	public static float oroMinero 				= 1;	
	public static float precioMinero 			= 2400; //Precio minero
	/// <summary>
	/// Seconds between miner payouts. It is read again on every cycle, so a change applies from the
	/// next wait.
	/// </summary>
	public static float intervaloMinero 			= 10;
	/// <summary>
	/// Each miner costs 1.35x the previous one, e.g. 2400 -&gt; 3240.
	/// </summary>
	public static float MULT_CREAR_MINERO 		= 1.35f;
	public static float dineroGanadoMina 		= 0;
	public static float dineroGanadoClick 		= 0;
	
	
//FÁBRICA DE DISCOS
	public static float precioMusic 						= 10000000;
	/// <summary>
	/// Saved count of bought studio rooms; loadData replays it with free purchases.
	/// </summary>
	public static float salasCompradas=0;
	public static float precioHabitacionEstudioMusical  	= 3000; //Precio comprar sala estudio
	/// <summary>
	/// Each room costs 1.4x the previous one, e.g. 3000 -&gt; 4200.
	/// </summary>
	public static float MULT_CONSTRUIR_HAB_ESTUDIO_MUSICAL 	= 1.4f;
	//Beneficios por cada sala vendidos
	public static float beneficiosDisco 			= 10000;
	/// <summary>
	/// Divided by 100 per second, 0.25 fills a disc in 400 seconds, and each disc earns
	/// beneficiosDisco.
	/// </summary>
	public static float velocidadCantante			= 0.25f;
	public static float discosVendidos = 0;
	public static float dineroGanadoEstudioMusical = 0;
	

//TIENDA DE ROPA
	public static float precioRopa 				= 500000000; 
	public static float fabric = 0;
	public static float fabricPerClick = 1;
	public static float nivelFabricaTela = 0;
	public static float produccionFabricaTela = 0;
	public static float MULT_PRODUCCION_FABRICA_TELA = 1;

	public static float precioFabric = 50;
	public static float precioUpgradeFabrica 		= 100000;
	public static float MULT_UPGRADE_FABRICA_ROPA 	= 1.45f;

	public static float trabajadoresRopa = 0;
	public static float precioTrabajadorRopa 	= 1400;
	public static float MULT_PRECIO_TRABAJADOR_ROPA = 1.08f;


	public static float precioCap 				= 100;
	public static float precioShirt 			= 200;
	public static float precioTrousers 			= 220;
	public static float precioSocks 			= 65;
	
	public static float valorCap 				= 60;
	public static float valorShirt 				= 300;
	public static float valorTrousers 			= 320;
	public static float valorSocks 				= 60;
	
	public static float velProdCaps = 0.0025f;		
	public static float velProdShirts = 0.001f;	
	public static float velProdTrousers = 0.0015f;	
	public static float velProdSocks = 0.0025f;
	
	public static bool autoCrearProductos = false;
	public static float precioAutoCrearProductos = 50000000;
	
	//Máximo de ropa que se puede vender simultáneamente cada vez que pasa el muñeco repartidor
	public static float maxElementosSell=16;
	public static float velocidadVentaRopa = 0.03f;


	
	/*****************************************/
	//Information text
	public static string versionString = "Idle Business 1.0.1\nLast updates:\n\n-Added a business map to go directly to a business. Click the map button or press TAB to open it.\n\n-Added new Kongregate highscores tab: number of achievements unlocked.\n\n-Some upgrades prices reduced a little.\n\n-Added Auto-Farm for the orchard.\n\n-When all the plants of the farm are planted or gathered all at once, the game doesn't show tens of texts. Only one text with the total amount spent or won.\n\n-Some graphics improved.";
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

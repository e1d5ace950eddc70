/*
 * Creates every object of the game's one scene in code and sets the scripts' fields to point at
 * them, so the host loop can load it without a scene asset. Small helpers each make one kind of
 * object: Objeto creates and parents it, Ui adds a RectTransform first, Panel starts hidden,
 * Prefab marks a root that Engine never runs or finds by name and that serves as a template for
 * Engine.Clone, and Tienda and Comprar assemble shop panels out of these. Construir calls them in
 * a fixed order: controllers, camera and sound, the worlds, the HUD and screen panels, the shops,
 * the map, sound toggles, achievements and tooltip, then the remaining cross-references.
 * Program.Main calls Construir before Engine.Load, and Engine only calls Awake once it is loaded,
 * so no script wakes while its fields are still being filled in.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that the engine would load: the controllers, the world, the UI, the
/// prefabs and the buttons, with every public field of the scripts set. Art is blank: each
/// Sprite and AudioClip is an empty placeholder named after its field. Off is grey, on is white.
/// </summary>
public static class Escena
{
	/// <summary>
	/// One shared pair of bar sprites for every shop: Tienda starts each bar as barraVacia and
	/// hands both sprites to each shop. The shop can then swap a bar's sprite to mark it as bought.
	/// </summary>
	static Sprite barraVacia = new Sprite ("barraVacia"), barraLlena = new Sprite ("barraLlena");

	/// <summary>
	/// With a null padre, SetParent leaves the object at the root. Passing false keeps local
	/// values, so callers that need a world position set it afterwards, as Dibujo does.
	/// </summary>
	static GameObject Objeto (string nombre, Transform padre, params Type[] tipos)
	{
		// The types passed here become the object's components, in the order given.
		GameObject go = new GameObject (nombre, tipos);
		go.transform.SetParent (padre, false);
		return go;
	}

	static GameObject Ui (string nombre, Transform padre, params Type[] tipos)
	{
		// The collection expression builds a new array with RectTransform in front of the caller's
		// types, so every UI object gets its rect transform before any other component.
		return Objeto (nombre, padre, [typeof (RectTransform), .. tipos]);
	}

	/// <summary>
	/// Engine.Runs and Engine.Activated skip any object whose root is flagged as a prefab, and
	/// Engine.Find never returns one. A prefab and all its children therefore stay asleep and out
	/// of the command line's reach until Engine.Clone copies them.
	/// </summary>
	static GameObject Prefab (string nombre, params Type[] tipos)
	{
		GameObject go = Objeto (nombre, null, tipos);
		go.prefab = true;
		return go;
	}

	/// <summary>
	/// Panels start inactive, so Program answers "inactive:" for anything inside one until the game
	/// shows it. Their scripts get Awake through Engine.Activated the first time the panel turns on
	/// after load.
	/// </summary>
	static GameObject Panel (string nombre, Transform padre)
	{
		GameObject go = Ui (nombre, padre);
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// The text defaults to empty, so a label filled in by its controller shows text="" until that
	/// controller writes to it.
	/// </summary>
	static Text Texto (string nombre, Transform padre, string texto = "")
	{
		Text t = Ui (nombre, padre, typeof (Text)).GetComponent<Text> ();
		t.text = texto;
		return t;
	}

	/// <summary>
	/// The fill defaults to 1, so the image is full. Progress bars and the clock are built with 0
	/// so they start empty.
	/// </summary>
	static Image Imagen (string nombre, Transform padre, Sprite sprite = null, float relleno = 1)
	{
		Image i = Ui (nombre, padre, typeof (Image)).GetComponent<Image> ();
		i.sprite = sprite;
		i.fillAmount = relleno;
		return i;
	}

	/// <summary>
	/// A button with a tooltip key shows its tooltip while the pointer is on it: the Achievement
	/// component does that for any object named after its key.
	/// </summary>
	static Button Boton (string nombre, Transform padre, UnityAction accion, bool tooltip = false)
	{
		// Engine.DeliverClick calls onClick only on the UI pass, and only while interactable is
		// true. A button its controller has turned off therefore swallows clicks.
		Button b = Ui (nombre, padre, typeof (Button)).GetComponent<Button> ();
		b.onClick.AddListener (accion);
		if (tooltip)
			b.gameObject.AddComponent<Achievement> ();
		return b;
	}

	/// <summary>
	/// Dibujo sets the position after parenting, so x and y are world coordinates whatever the
	/// parent is. That is why children such as cama_normal copy their room's world position to sit
	/// on top of it.
	/// </summary>
	static SpriteRenderer Dibujo (string nombre, Transform padre, float x, float y, Sprite sprite = null, params Type[] tipos)
	{
		GameObject go = Objeto (nombre, padre, tipos);
		go.transform.position = new Vector3 (x, y, 0);
		SpriteRenderer r = go.AddComponent<SpriteRenderer> ();
		r.sprite = sprite;
		return r;
	}

	/// <summary>
	/// An upgrades shop: buttons CLAVE0.. calling comprarUpdate(N), each with its bars
	/// (CLAVE0_barra0..), set into the shop's fields updateN+1 and barrasUpgradeN+1.
	/// </summary>
	static GameObject Tienda (string nombre, Transform canvas, MonoBehaviour tienda, string clave, params int[] barras)
	{
		// The shop's fields and its comprarUpdate method are found by name through reflection. If
		// the shop type has no field with the expected name, GetField returns null and the
		// SetValue call throws.
		GameObject panel = Panel (nombre, canvas);
		Type tipo = tienda.GetType ();
		MethodInfo comprar = tipo.GetMethod ("comprarUpdate");
		for (int n = 0; n < barras.Length; n++) {
			// A C# for loop shares one n across all iterations, so each lambda needs its own copy.
			// Without it, every button would call comprarUpdate with barras.Length.
			int upd = n;
			// Passing true for the tooltip means each button gets an Achievement component, so it
			// shows the tooltip for its name, such as hotelUpgrade0.
			Button b = Boton (clave + n, panel.transform, () => comprar.Invoke (tienda, new object[] { upd }), true);
			GameObject[] lista = new GameObject[barras[n]];
			for (int i = 0; i < lista.Length; i++)
				lista[i] = Imagen (clave + n + "_barra" + i, b.transform, barraVacia).gameObject;
			// Fields are numbered from 1 while buttons are numbered from 0. For example, with
			// barras 5,5,5,2 the last button piscinaUpgrade3 has bars piscinaUpgrade3_barra0 and
			// piscinaUpgrade3_barra1, stored in update4 and barrasUpgrade4.
			tipo.GetField ("update" + (n + 1)).SetValue (tienda, b);
			tipo.GetField ("barrasUpgrade" + (n + 1)).SetValue (tienda, lista);
		}
		tipo.GetField ("barraVacia").SetValue (tienda, barraVacia);
		tipo.GetField ("barraLlena").SetValue (tienda, barraLlena);
		return panel;
	}

	/// <summary>
	/// Makes a hidden panel holding a single button that runs accion, with no tooltip.
	/// </summary>
	static GameObject Comprar (string panel, string boton, Transform canvas, UnityAction accion)
	{
		GameObject p = Panel (panel, canvas);
		Boton (boton, p.transform, accion);
		return p;
	}

	public static void Construir ()
	{
		// Controllers, in this order: SaveLoad last, since its Start loads the save.
		GameObject gc = Objeto ("GameController", null, typeof (GameControllerHotel), typeof (UpgradesHotel), typeof (PopUp),
			typeof (Tutorial), typeof (Utils), typeof (Achievements), typeof (SaveLoad));
		// Only the hotel and pool controllers carry a PopUp. Both are later pointed at the same
		// popUp panel.
		GameObject gp = Objeto ("GameControllerPiscina", null, typeof (GameControllerPiscina), typeof (UpgradesPiscina), typeof (PopUp));
		GameObject gh = Objeto ("GameControllerHuerta", null, typeof (GameControllerHuerta), typeof (UpgradesHuerta));
		GameObject gi = Objeto ("GameControllerIndie", null, typeof (GameControllerIndie), typeof (UpgradesIndie));
		GameObject go = Objeto ("GameControllerOro", null, typeof (GameControllerOro), typeof (UpgradesOro));
		GameObject gm = Objeto ("GameControllerMusic", null, typeof (GameControllerMusic), typeof (UpgradesMusic));
		GameObject gr = Objeto ("GameControllerRopa", null, typeof (GameControllerRopa), typeof (UpgradesCloths));
		GameControllerHotel hotel = gc.GetComponent<GameControllerHotel> ();
		Utils utils = gc.GetComponent<Utils> ();
		Tutorial tuto = gc.GetComponent<Tutorial> ();
		Achievements achievs = gc.GetComponent<Achievements> ();
		SaveLoad saveLoad = gc.GetComponent<SaveLoad> ();
		GameControllerPiscina piscina = gp.GetComponent<GameControllerPiscina> ();
		GameControllerHuerta huerta = gh.GetComponent<GameControllerHuerta> ();
		GameControllerIndie indie = gi.GetComponent<GameControllerIndie> ();
		GameControllerOro oro = go.GetComponent<GameControllerOro> ();
		GameControllerMusic music = gm.GetComponent<GameControllerMusic> ();
		GameControllerRopa ropa = gr.GetComponent<GameControllerRopa> ();

		// The camera starts at the first of the camera positions in Globals.
		Objeto ("Main Camera", null, typeof (Camera)).transform.position = Globals.posicionesCamara[0];
		GameObject sonido = Objeto ("Sonido", null, typeof (Sonido), typeof (AudioSource));
		Sonido snd = sonido.GetComponent<Sonido> ();
		snd.cash = new AudioClip ("cash");
		snd.splash = new AudioClip ("splash");
		snd.mine = new AudioClip ("mine");
		snd.pop = new AudioClip ("pop");
		snd.game = new AudioClip ("game");
		snd.achiev = new AudioClip ("achiev");
		GameObject hotelGo = Objeto ("Hotel", null, typeof (AudioSource));
		// playOnAwake is set here, before Engine.Load, so the source starts in its Awake rather
		// than after it.
		hotelGo.GetComponent<AudioSource> ().playOnAwake = true;

		// Hotel: the floor prefab with 12 rooms, bought by activating them, and the guest prefab.
		GameObject planta = Prefab ("planta");
		// One camaNormal sprite is shared by every room's field and its cama_normal child. Each
		// room gets its own camaOcupada sprite instance.
		Sprite camaNormal = new Sprite ("camaNormal");
		for (int i = 0; i < 12; i++) {
			// The rooms form a grid of 4 columns and 3 rows, 2 apart across and 1.5 apart up. For
			// example, i = 5 gives x = -4 + 1·2 = -2 and y = -1 + 1·1.5 = 0.5.
			SpriteRenderer hab = Dibujo ("habitacion" + i, planta.transform, -4 + (i % 4) * 2, -1 + (i / 4) * 1.5f, null, typeof (Room));
			Room room = hab.gameObject.GetComponent<Room> ();
			room.camaNormal = camaNormal;
			room.camaOcupada = new Sprite ("camaOcupada");
			room.colorApagado = Color.grey;
			room.colorEncendido = Color.white;
			Dibujo ("cama_normal", hab.transform, hab.transform.position.x, hab.transform.position.y, camaNormal);
			Dibujo ("mesilla", hab.transform, hab.transform.position.x, hab.transform.position.y);
			Dibujo ("alfombra", hab.transform, hab.transform.position.x, hab.transform.position.y);
			// All 12 rooms start inactive inside the floor prefab, so each clone of the floor
			// starts with none of them shown.
			hab.gameObject.SetActive (false);
		}
		GameObject cliente = Prefab ("cliente", typeof (SpriteRenderer), typeof (ClienteHotel));
		// The guest template starts at the height given by ClienteHotel.posicionInicial, with x
		// and z at 0.
		cliente.transform.position = new Vector3 (0, ClienteHotel.posicionInicial, 0);
		cliente.GetComponent<ClienteHotel> ().velocidad = 2;

		// Pool: 5 lanes with 3 diving spots each, swimmers crossing from posInicial to posFinal.
		GameObject piscinaGo = Objeto ("piscina", null);
		GameObject pistas = Objeto ("pistas", piscinaGo.transform);
		GameObject nadador = Prefab ("nadador", typeof (SpriteRenderer), typeof (Nadador));
		nadador.GetComponent<Nadador> ().velocidad = 2;
		GameObject[][] trampolines = new GameObject[5][];
		for (int i = 0; i < 5; i++) {
			// The five lanes stack at x = 9, one unit apart from y = -2 up to y = 2.
			SpriteRenderer pr = Dibujo ("pista" + i, pistas.transform, 9, -2 + i, null, typeof (PistaPiscina));
			PistaPiscina pista = pr.gameObject.GetComponent<PistaPiscina> ();
			pista.nPista = i;
			// A chained assignment: all three spots of each lane start vacant.
			pista.vacante0 = pista.vacante1 = pista.vacante2 = true;
			pista.nadador = nadador;
			pista.colorApagado = Color.grey;
			pista.colorEncendido = Color.white;
			trampolines[i] = new GameObject[3];
			for (int j = 0; j < 3; j++) {
				trampolines[i][j] = Objeto ("trampolin" + i + "_" + j, pr.transform);
				// Spots sit at x = 6, a quarter unit apart inside their lane. For example, lane 2,
				// spot 1 lies at (6, 0.25).
				trampolines[i][j].transform.position = new Vector3 (6, -2 + i + j * 0.25f, 0);
			}
		}
		piscina.piscina = piscinaGo;
		piscina.pistasObject = pistas;
		piscina.posicionesTrampolinPista0 = trampolines[0];
		piscina.posicionesTrampolinPista1 = trampolines[1];
		piscina.posicionesTrampolinPista2 = trampolines[2];
		piscina.posicionesTrampolinPista3 = trampolines[3];
		piscina.posicionesTrampolinPista4 = trampolines[4];
		piscina.posInicial = Objeto ("posInicial", piscinaGo.transform).transform;
		piscina.posInicial.position = new Vector3 (6, 0, 0);
		piscina.posFinal = Objeto ("posFinal", piscinaGo.transform).transform;
		piscina.posFinal.position = new Vector3 (12, 0, 0);
		piscina.cliente = Prefab ("clientePiscina", typeof (SpriteRenderer), typeof (ClientePiscina));
		// The pool guest template starts at the height given by ClientePiscina.posicionInicial,
		// centred on the lanes at x = 9.
		piscina.cliente.transform.position = new Vector3 (9, ClientePiscina.posicionInicial, 0);
		piscina.cliente.GetComponent<ClientePiscina> ().velocidad = 2;
		piscina.nuevaPista = new Sprite ("nuevaPista");

		// Orchard: 50 plots and the floating text.
		huerta.Huerta = Objeto ("Huerta", null);
		Sprite comprada = new Sprite ("spriteComprada"), plantada = new Sprite ("spritePlantada"), crecida = new Sprite ("spriteCrecida");
		for (int i = 0; i < 50; i++) {
			// The plots form 10 columns by 5 rows, 0.8 apart, each starting with the bought
			// sprite. For example, i = 23 gives x = 16 + 3·0.8 = 18.4 and y = -2 + 2·0.8 = -0.4.
			Huerta sector = Dibujo ("sector" + i, huerta.Huerta.transform, 16 + (i % 10) * 0.8f, -2 + (i / 10) * 0.8f, comprada, typeof (Huerta)).GetComponent<Huerta> ();
			sector.spriteComprada = comprada;
			sector.spritePlantada = plantada;
			sector.spriteCrecida = crecida;
			sector.colorApagado = Color.grey;
			sector.colorEncendido = Color.white;
		}
		huerta.posicionCentralHuerta = Objeto ("posicionCentralHuerta", null).transform;
		huerta.posicionCentralHuerta.position = new Vector3 (19.87f, 0, 0);
		huerta.textoHuertaRecogida = Prefab ("textoHuertaRecogida", typeof (TextMesh), typeof (TxtHuertaRecogida));
		huerta.textoHuertaRecogida.GetComponent<TextMesh> ().characterSize = 0.1f;
		// The floating text template is a prefab, so it only runs once the orchard clones it.
		huerta.textoHuertaRecogida.GetComponent<TxtHuertaRecogida> ().size = 0.2f;

		// Indie company: 24 rooms. Music studio: 6 rooms, each with its note and its progress.
		indie.company = Objeto ("companyIndie", null);
		indie.rooms = Objeto ("roomsIndie", indie.company.transform);
		for (int i = 0; i < 24; i++)
			Habitacion ("salaIndie" + i, indie.rooms.transform, 27 + (i % 6), -2 + (i / 6));
		music.company = Objeto ("companyMusic", null);
		music.rooms = Objeto ("roomsMusic", music.company.transform);
		for (int i = 0; i < 6; i++) {
			// The music rooms form 3 columns by 2 rows, 2 units apart. Each room's note starts
			// hidden, and its progress marker sits half a unit below the room.
			Transform sala = Habitacion ("salaMusic" + i, music.rooms.transform, 49 + (i % 3) * 2, -1 + (i / 3) * 2);
			Dibujo ("nota", sala, sala.position.x, sala.position.y).gameObject.SetActive (false);
			Dibujo ("progreso", sala, sala.position.x, sala.position.y - 0.5f);
		}

		// Gold mine: the clickable mine, 31 miner positions, the miner and its floating text.
		oro.Mina = Objeto ("Mina", null);
		// One floating text template is shared by the mine and the miner prefab, because both are
		// given this same object.
		GameObject textoPop = Prefab ("textoPop", typeof (TextMesh), typeof (TextoPop));
		textoPop.GetComponent<TextMesh> ().characterSize = 0.1f;
		textoPop.GetComponent<TextoPop> ().size = 0.5f;
		Dibujo ("Oro", oro.Mina.transform, 41, 0, null, typeof (Oro)).GetComponent<Oro> ().textoPop = textoPop;
		oro.posicionesMinerosObject = Objeto ("posicionesMineros", oro.Mina.transform);
		for (int i = 0; i < 31; i++)
			Objeto ("posicionMinero" + i, oro.posicionesMinerosObject.transform).transform.position = new Vector3 (37 + (i % 8), -3 + (i / 8) * 0.5f, 0);
		oro.minero = Prefab ("minero", typeof (SpriteRenderer), typeof (Minero));
		oro.minero.GetComponent<Minero> ().textoPop = textoPop;

		// UI
		GameObject canvasGo = Ui ("Canvas", null, typeof (Canvas));
		Transform canvas = canvasGo.transform;
		Transform hud = Ui ("HUD", canvas).transform;
		hotel.txtDinero = Texto ("txtDinero", hud);
		hotel.txtDia = Texto ("txtDia", hud);
		hotel.txtHora = Texto ("txtHora", hud);
		utils.txtTituloPantalla = Texto ("txtTituloPantalla", hud, "HOTEL");
		hotel.txtDebug = Texto ("txtDebug", hud);
		// Each lambda passes the direction to cambiarPantalla: false for left, true for right.
		utils.leftScreen = Boton ("leftScreen", hud, () => utils.cambiarPantalla (false));
		utils.rightScreen = Boton ("rightScreen", hud, () => utils.cambiarPantalla (true));
		Boton ("map", hud, utils.abrirMapa, true);
		Boton ("abrirPanelUpgrades", hud, hotel.abrirPanelUpgrades);
		Boton ("achievsScreen", hud, hotel.achievsScreen);
		Boton ("mostrarPanelInfo", hud, utils.mostrarPanelInfo);
		Boton ("toggleMusic", hud, utils.toggleMusic);
		Boton ("toggleSound", hud, utils.toggleSound);

		// One screen panel per business, with its controls.
		utils.uiHotel = Panel ("uiHotel", canvas);
		hotel.btnNuevaHabitacion = Boton ("nuevaHabitacion", utils.uiHotel.transform, hotel.comprarHabitacion, true);
		utils.uiPiscina = Panel ("uiPiscina", canvas);
		piscina.btnNuevaPista = Boton ("nuevaPista", utils.uiPiscina.transform, piscina.comprarPista, true);
		utils.uiHuerta = Panel ("uiHuerta", canvas);
		huerta.btnPlantarTodo = Boton ("plantarTodo", utils.uiHuerta.transform, huerta.plantarTodo, true);
		huerta.btnRecogerTodo = Boton ("recogerTodo", utils.uiHuerta.transform, huerta.recogerTodo, true);
		utils.uiIndie = Panel ("uiIndie", canvas);
		// These buy methods take a bool, and the buttons always pass false.
		indie.btnNuevoProgramador = Boton ("nuevoProgramador", utils.uiIndie.transform, () => indie.comprarHabitacion (false), true);
		indie.txtDeveloping = Texto ("txtDeveloping", utils.uiIndie.transform, "Developing...");
		indie.txtDeveloping.gameObject.SetActive (false);
		// Fill 0, so the progress bar starts empty.
		indie.barraProgreso = Imagen ("barraProgreso", utils.uiIndie.transform, null, 0);
		indie.txtBeneficio = Texto ("txtBeneficio", utils.uiIndie.transform);
		indie.nuevoProgramador = new Sprite ("nuevoProgramador");
		utils.uiOro = Panel ("uiOro", canvas);
		oro.btnNewMiner = Boton ("nuevoMinero", utils.uiOro.transform, () => oro.addMiner (false), true);
		utils.uiMusic = Panel ("uiMusic", canvas);
		music.btnNuevaHabitacion = Boton ("nuevaSala", utils.uiMusic.transform, () => music.comprarHabitacion (false), true);
		utils.uiRopa = Panel ("uiRopa", canvas);
		Transform ui = utils.uiRopa.transform;
		ropa.btnCreateFabric = Boton ("btnCreateFabric", ui, ropa.sumarFabric);
		ropa.txtCreateFabric = Texto ("txtCreateFabric", ui);
		ropa.txtTotalFabric = Texto ("txtTotalFabric", ui);
		ropa.btnUpgradeFabrica = Boton ("btnUpgradeFabrica", ui, ropa.upgradeFabrica);
		ropa.txtFactory = Texto ("txtFactory", ui);
		ropa.btnWorkers = Boton ("btnWorkers", ui, ropa.addWorker);
		ropa.txtWorkers = Texto ("txtWorkers", ui);
		// The product index runs 0 to 3 as caps, shirts, trousers, socks. The same index is used
		// for making and for selling.
		ropa.btnCaps = Boton ("btnCaps", ui, () => ropa.crearProducto (0));
		ropa.btnShirts = Boton ("btnShirts", ui, () => ropa.crearProducto (1));
		ropa.btnTrousers = Boton ("btnTrousers", ui, () => ropa.crearProducto (2));
		ropa.btnSocks = Boton ("btnSocks", ui, () => ropa.crearProducto (3));
		ropa.txtCaps = Texto ("txtCaps", ui);
		ropa.txtShirts = Texto ("txtShirts", ui);
		ropa.txtTrousers = Texto ("txtTrousers", ui);
		ropa.txtSocks = Texto ("txtSocks", ui);
		ropa.barraProgresoCaps = Imagen ("barraProgresoCaps", ui, null, 0);
		ropa.barraProgresoShirts = Imagen ("barraProgresoShirts", ui, null, 0);
		ropa.barraProgresoTrousers = Imagen ("barraProgresoTrousers", ui, null, 0);
		ropa.barraProgresoSocks = Imagen ("barraProgresoSocks", ui, null, 0);
		ropa.btnSellCaps = Boton ("btnSellCaps", ui, () => ropa.venderProductos (0));
		ropa.btnSellShirts = Boton ("btnSellShirts", ui, () => ropa.venderProductos (1));
		ropa.btnSellTrousers = Boton ("btnSellTrousers", ui, () => ropa.venderProductos (2));
		ropa.btnSellSocks = Boton ("btnSellSocks", ui, () => ropa.venderProductos (3));
		ropa.txtSellCaps = Texto ("txtSellCaps", ui);
		ropa.txtSellShirts = Texto ("txtSellShirts", ui);
		ropa.txtSellTrousers = Texto ("txtSellTrousers", ui);
		ropa.txtSellSocks = Texto ("txtSellSocks", ui);
		ropa.btnAutoProduccion = Boton ("clothsAutoProduction", ui, ropa.activarAutoProduccion, true);
		ropa.reloj = Imagen ("reloj", ui, null, 0);
		ropa.panelSell = Ui ("panelSell", ui);
		// Prefab does not go through Ui, so the RectTransform is listed here by hand.
		ropa.itemSell = Prefab ("itemSell", typeof (RectTransform), typeof (ItemSell));
		// The text is a child of the prefab, so Engine.Clone repoints each clone's txt to that
		// clone's own text.
		ropa.itemSell.GetComponent<ItemSell> ().txt = Texto ("txtItemSell", ropa.itemSell.transform);
		utils.uiFinal = Panel ("uiFinal", canvas);

		// One upgrades panel per business, with its buttons and bars.
		hotel.panelUpgradesHotel = utils.upgradesHotel = Tienda ("panelUpgradesHotel", canvas, gc.GetComponent<UpgradesHotel> (), "hotelUpgrade", 5, 5, 5);
		hotel.panelUpgradesPiscina = utils.upgradesPiscina = Tienda ("panelUpgradesPiscina", canvas, gp.GetComponent<UpgradesPiscina> (), "piscinaUpgrade", 5, 5, 5, 2);
		hotel.panelUpgradesHuerta = utils.upgradesHuerta = Tienda ("panelUpgradesHuerta", canvas, gh.GetComponent<UpgradesHuerta> (), "huertaUpgrade", 5, 5, 5, 5, 5);
		hotel.panelUpgradesIndie = utils.upgradesIndie = Tienda ("panelUpgradesIndie", canvas, gi.GetComponent<UpgradesIndie> (), "indieUpgrade", 5, 5);
		hotel.panelUpgradesOro = utils.upgradesOro = Tienda ("panelUpgradesOro", canvas, go.GetComponent<UpgradesOro> (), "oroUpgrade", 5, 5, 5);
		hotel.panelUpgradesMusic = utils.upgradesMusic = Tienda ("panelUpgradesMusic", canvas, gm.GetComponent<UpgradesMusic> (), "musicUpgrade", 5, 5);
		hotel.panelUpgradesCloths = utils.upgradesRopa = Tienda ("panelUpgradesCloths", canvas, gr.GetComponent<UpgradesCloths> (), "clothsUpgrade", 5, 5, 5, 5, 5);
		// These three controllers also hold their own shop panel, the same object the hotel holds.
		piscina.panelUpgrades = hotel.panelUpgradesPiscina;
		indie.panelUpgrades = hotel.panelUpgradesIndie;
		music.panelUpgrades = hotel.panelUpgradesMusic;

		// The buy panels.
		utils.panelComprarPiscina = Comprar ("panelComprarPiscina", "comprarPiscina", canvas, utils.comprarPiscina);
		utils.panelComprarHuerta = Comprar ("panelComprarHuerta", "comprarHuerta", canvas, utils.comprarHuerta);
		utils.panelComprarIndie = Comprar ("panelComprarIndie", "comprarIndie", canvas, utils.comprarIndie);
		utils.panelComprarOro = Comprar ("panelComprarOro", "comprarMina", canvas, utils.comprarMina);
		utils.panelComprarMusic = Comprar ("panelComprarMusic", "comprarMusic", canvas, utils.comprarMusic);
		utils.panelComprarRopa = Comprar ("panelComprarRopa", "comprarRopa", canvas, utils.comprarRopa);
		utils.controllerPiscina = gp;
		utils.controllerHuerta = gh;
		utils.controllerIndie = gi;
		utils.controllerOro = go;
		utils.controllerMusic = gm;
		utils.controllerRopa = gr;

		utils.panelInfo = Panel ("panelInfo", canvas);
		Texto ("txtInfo", utils.panelInfo.transform);
		Boton ("ocultarPanelInfo", utils.panelInfo.transform, utils.ocultarPanelInfo);

		utils.pantallaMapa = Panel ("pantallaMapa", canvas);
		// The index in this list is the screen number passed to irApantalla. For example,
		// "gotomine" is screen 4.
		string[] destinos = { "gotohotel", "gotopool", "gotohuerta", "gotoindie", "gotomine", "gotomusic", "gotoropa" };
		for (int i = 0; i < destinos.Length; i++) {
			// A per-iteration copy, as in Tienda, so each map button keeps its own screen number.
			int pantalla = i;
			Boton (destinos[i], utils.pantallaMapa.transform, () => utils.irApantalla (pantalla), true);
		}

		utils.newVersionScreen = Panel ("newVersionScreen", canvas);
		utils.txtNewVersion = Texto ("txtNewVersion", utils.newVersionScreen.transform);

		// Sounds: all on at the start.
		utils.panelSound = Panel ("panelSound", canvas);
		Transform ps = utils.panelSound.transform;
		utils.toggleSndCash = Interruptor ("toggleSndCash", ps, utils.toggleSndCashRegister);
		utils.toggleSndSplash = Interruptor ("toggleSndSplash", ps, utils.toggleSndPoolSplash);
		utils.toggleSndMiners = Interruptor ("toggleSndMiners", ps, utils.toggleSndMinersPick);
		utils.toggleSndGame = Interruptor ("toggleSndGame", ps, utils.toggleSndGameCreated);
		utils.toggleSndPop = Interruptor ("toggleSndPop", ps, utils.toggleSndPopUp);
		utils.toggleSndAchievs = Interruptor ("toggleSndAchievs", ps, utils.toggleSndAchievements);
		utils.btnToggleAllSound = Boton ("btnToggleAllSound", ps, utils.toggleAllSound);
		Texto ("txtToggleAllSound", utils.btnToggleAllSound.transform, "Mute All");
		utils.allSndActive = true;
		utils.Hotel = hotelGo;

		// Achievements: 29 panels, the main panel and the unlock template.
		hotel.pantallaAchievs = Panel ("pantallaAchievs", canvas);
		// The panels go into fields panel0 to panel28 by reflection. Each panel gets an
		// Achievement component so it shows the tooltip for its name.
		Image[] paneles = new Image[29];
		for (int i = 0; i < 29; i++) {
			paneles[i] = Imagen ("achiev" + i, hotel.pantallaAchievs.transform);
			paneles[i].gameObject.AddComponent<Achievement> ();
			typeof (Achievements).GetField ("panel" + i).SetValue (achievs, paneles[i]);
		}
		// Unlike the other screens, panelMain is built with Ui rather than Panel, so it starts
		// active.
		achievs.panelMain = Ui ("panelMain", canvas);
		achievs.panelAchievementUnlocked = Panel ("panelAchievementUnlocked", canvas);
		PanelAchievementUnlocked unlocked = achievs.panelAchievementUnlocked.AddComponent<PanelAchievementUnlocked> ();
		unlocked.icon = Imagen ("icon", achievs.panelAchievementUnlocked.transform);
		unlocked.texto = Texto ("texto", achievs.panelAchievementUnlocked.transform);
		foreach (string campo in new[] { "days", "rooms", "guests", "money", "maxUpgrades", "tracks", "sectors", "gatherEverything", "programmers", "miners", "clicks", "discos" })
			typeof (Achievements).GetField (campo).SetValue (achievs, new Sprite (campo));
		achievs.game = hotel;

		// The tooltip and the tutorial bubbles.
		gc.GetComponent<PopUp> ().popUp = gp.GetComponent<PopUp> ().popUp = Panel ("popUp", canvas);
		Texto ("txtPopUp", gc.GetComponent<PopUp> ().popUp.transform);
		tuto.canvas = canvasGo.GetComponent<Canvas> ();
		// The speech bubble templates are prefabs, each with one child text of the same name.
		tuto.bocata = Prefab ("bocata", typeof (RectTransform));
		Texto ("txtBocata", tuto.bocata.transform);
		tuto.bocata_invert = Prefab ("bocata_invert", typeof (RectTransform));
		Texto ("txtBocata", tuto.bocata_invert.transform);

		// The rest of the controllers' fields.
		hotel.sonido = sonido;
		hotel.hotel = hotelGo;
		hotel.planta = planta;
		hotel.cliente = cliente;
		hotel.nuevaPlanta = new Sprite ("nuevaPlanta");
		hotel.nuevaHabitacion = new Sprite ("nuevaHabitacion");
		hotel.updHotel = gc.GetComponent<UpgradesHotel> ();
		hotel.updPiscina = gp.GetComponent<UpgradesPiscina> ();
		hotel.updHuerta = gh.GetComponent<UpgradesHuerta> ();
		hotel.updIndie = gi.GetComponent<UpgradesIndie> ();
		hotel.updOro = go.GetComponent<UpgradesOro> ();
		hotel.updMusic = gm.GetComponent<UpgradesMusic> ();
		// Only these five controllers are handed to SaveLoad here.
		saveLoad.gamePiscina = piscina;
		saveLoad.gameHuerta = huerta;
		saveLoad.gameIndie = indie;
		saveLoad.gameOro = oro;
		saveLoad.gameMusic = music;
	}

	/// <summary>
	/// Returns the room's transform so callers can hang children, such as the note and the progress
	/// marker, below it.
	/// </summary>
	static Transform Habitacion (string nombre, Transform padre, float x, float y)
	{
		SpriteRenderer r = Dibujo (nombre, padre, x, y, null, typeof (HabitacionGeneral));
		HabitacionGeneral h = r.gameObject.GetComponent<HabitacionGeneral> ();
		h.colorApagado = Color.grey;
		h.colorEncendido = Color.white;
		return r.transform;
	}

	static Toggle Interruptor (string nombre, Transform padre, UnityAction accion)
	{
		Toggle t = Ui (nombre, padre, typeof (Toggle)).GetComponent<Toggle> ();
		// The bool from onValueChanged is dropped, so the action runs on every change, whether the
		// toggle turns on or off.
		t.onValueChanged.AddListener (valor => accion ());
		return t;
	}
}

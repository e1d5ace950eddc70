/*
 * Shows a tooltip panel next to the cursor that describes the hovered button or map entry, mostly
 * an upgrade or purchase with its current cost. Callers pick the entry with configurarPopUp, which
 * stores the key in elemento, and show or hide the panel with activarPopUp and desactivarPopUp.
 * While mostrarPopUp is set, Update moves the panel to the cursor and rebuilds the texts every
 * frame, and a one-second coroutine rebuilds them as well. actualizarTextos rewrites the static
 * cost strings from current prices, reapplies the stored key and asks the hotel controller's utils
 * to refresh its text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{
    /// <summary>
    /// Hotel controller taken from GameControllerHotel.game in Start. It supplies the pop sound and
    /// the utils text refresh, so activarPopUp and actualizarTextos rely on Start having run.
    /// </summary>
    GameControllerHotel game;

    /// <summary>
    /// Panel whose first child Text shows the chosen description. Every case in configurarPopUp
    /// writes through GetComponentInChildren&lt;Text&gt;.
    /// </summary>
    public GameObject popUp;
    
    /// <summary>
    /// Gates both the per-frame follow in Update and the refresh in actualizar. activarPopUp sets
    /// it and desactivarPopUp clears it.
    /// </summary>
    public bool mostrarPopUp;

    /// <summary>
    /// Key last passed to configurarPopUp, replayed by actualizarTextos so the shown text picks up
    /// new prices. It is null until the first configurarPopUp call, and a switch on a null string
    /// matches no case, so the text is left as it was.
    /// </summary>
    string elemento;

    //Info menú construir habitación

    public static string DES_NUEVA_HABITACION = "Buy new room.\nCost: " + Utils.representarNumero(Globals.precioConstruirHabitacion);
    /// <summary>
    /// These strings are static, so they are built once when the class is first used and shared by
    /// every PopUp. The prices in them are the ones current at that moment, until actualizarTextos
    /// rebuilds them.
    /// </summary>
    public static string DES_HOTE_UPGRADE0 = "Increase income per room.\nCost: " + Utils.representarNumero(UpgradesHotel.PRECIO_UPDATE_CASH);
    public static string DES_HOTE_UPGRADE1 = "Increase the client rate.\nCost: " + Utils.representarNumero(UpgradesHotel.PRECIO_UPDATE_CLIENTRATE);
    public static string DES_HOTE_UPGRADE2 = "Decrease the client time spent in a room.\nCost: " + Utils.representarNumero(UpgradesHotel.PRECIO_UPDATE_CLIENTTIME);

    public static string DES_NUEVA_PISTA = "Buy new swimming pool track.\nCost: " + Utils.representarNumero(Globals.precioConstruirPista);
    public static string DES_PIS_UPGRADE0 = "Increase income per ticket.\nCost: " + Utils.representarNumero(UpgradesPiscina.PRECIO_UPDATE_CASH);
    public static string DES_PIS_UPGRADE1 = "Increase the swimmers rate.\nCost: " + Utils.representarNumero(UpgradesPiscina.PRECIO_UPDATE_CLIENTRATE);
    public static string DES_PIS_UPGRADE2 = "Decrease the time a swimmer swims.\nCost: " + Utils.representarNumero(UpgradesPiscina.PRECIO_UPDATE_CLIENTTIME);
    public static string DES_PIS_UPGRADE3 = "Increase the top swimmers per track.\nCost: " + Utils.representarNumero(UpgradesPiscina.PRECIO_UPDATE_NADADORES_PISTA);

    public static string DES_HUERTA_UPGRADE0 = "Increase income per plant.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_CASH);
    public static string DES_HUERTA_UPGRADE1 = "Decrease growing time.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_TIEMPO_CRECIMIENTO);
    public static string DES_HUERTA_UPGRADE2 = "Allows you to plant all the sectors at one time.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_PLANTAR_TODO);
    public static string DES_HUERTA_UPGRADE3 = "Allows you to collect all the grown plants at one time.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_RECOGER_TODO);
    public static string DES_HUERTA_UPGRADE4 = "AutoFarm.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_AUTOFARM);

    /// <summary>
    /// These two labels have no cost and are never rebuilt.
    /// </summary>
    public static string DES_PLANTAR_TODO = "Plant Everything";
    public static string DES_RECOGER_TODO = "Gather Everything";

    /// <summary>
    /// Indie, mine, music and cloth entries follow the same pattern: a description plus a price
    /// read from Globals or from the matching Upgrades class.
    /// </summary>
    public static string DES_NUEVA_HABITACION_PROGRAMADOR = "Hire programmer.\nCost: " + Utils.representarNumero(Globals.precioConstruirHabitacionProgramador);
    public static string DES_INDIE_UPGRADE0 = "Increase income per videogame.\nCost: " + Utils.representarNumero(UpgradesIndie.PRECIO_UPDATE_CASH);
    public static string DES_INDIE_UPGRADE1 = "Increase programmers coding speed.\nCost: " + Utils.representarNumero(UpgradesIndie.PRECIO_UPDATE_VELOCIDAD_PROGRAMADORES);

    /// <summary>
    /// configurarPopUp replaces this with a limit message at 31 or more miners.
    /// </summary>
    public static string DES_NUEVO_MINERO = "Hire miner.\nCost: " + Utils.representarNumero(Globals.precioMinero);
    public static string DES_ORO_UPGRADE0 = "Increase gold per click.\nCost: " + Utils.representarNumero(UpgradesOro.PRECIO_UPDATE_ORO_CLICK);
    public static string DES_ORO_UPGRADE1 = "Increase miner gold.\nCost: " + Utils.representarNumero(UpgradesOro.PRECIO_UPDATE_ORO_MINERO);
    public static string DES_ORO_UPGRADE2 = "Increase miner speed.\nCost: " + Utils.representarNumero(UpgradesOro.PRECIO_UPDATE_INTERVALO_MINERO);

    public static string DES_NUEVA_SALA_MUSICAL = "Enable studio room.\nCost: " + Utils.representarNumero(Globals.precioHabitacionEstudioMusical);
    public static string DES_MUSIC_UPGRADE0 = "Increase income per sold record.\nCost: " + Utils.representarNumero(UpgradesMusic.PRECIO_UPDATE_CASH);
    public static string DES_MUSIC_UPGRADE1 = "Increase singers recording speed.\nCost: " + Utils.representarNumero(UpgradesMusic.PRECIO_UPDATE_VELOCIDAD_CANTANTE);

    public static string DES_CLOTHS_UPGRADE1 = "Increase value of every product.\nCost: "+ Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_CASH);
    public static string DES_CLOTHS_UPGRADE2 = "Increase the selling speed.\nCost: " + Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_VELOCIDAD_VENTA);
    public static string DES_CLOTHS_UPGRADE3 = "Increase workers production.\nCost: " + Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_TRABAJADORES);
    public static string DES_CLOTHS_UPGRADE4 = "Increase fabric per click.\nCost: " + Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_CLICK);
    public static string DES_CLOTHS_UPGRADE5 = "Increase factory production.\nCost: " + Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_FABRICA);
    /// <summary>
    /// actualizarTextos does not rebuild this string, so its price stays as computed when the class
    /// was initialized. configurarPopUp shows it only while autoproduction is off.
    /// </summary>
    public static string DES_CLOTHS_AUTOPRODUCTION = "Activate autoproduction for $" + Utils.representarNumero(Globals.precioAutoCrearProductos);

    /// <summary>
    /// Fixed labels for the map panel and its destination buttons.
    /// </summary>
    public static string DES_MAP = "Money Empire map.\n(or press TAB).";
    public static string HOTEL = "Hotel.";
    public static string POOL = "Swimming pool.";
    public static string HUERTA = "Orchard.";
    public static string INDIE = "Indie Games company.";
    public static string MINE = "Gold mine.";
    public static string MUSIC = "Music studio.";
    public static string CLOTHS = "Cloths Factory.";

    // Start is called before the first frame update
    void Start()
    {
        game = GameControllerHotel.game;
        // This refresh runs for the life of the component but only does work while mostrarPopUp is
        // set.
        StartCoroutine("actualizar");
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame while the panel is shown. The panel tracks the cursor, and every cost
        // string is rebuilt through Utils.representarNumero on each frame.
        if(mostrarPopUp)
        {
            verPopUp();
            actualizarTextos();
        }
    }

    IEnumerator actualizar()
    {
        while(true)
        {
            // Waits first, so the first refresh comes one second after Start.
            yield return new WaitForSeconds(1);
            if(mostrarPopUp)
            {
                actualizarTextos();
            }
        }
    }

    public void configurarPopUp(string inv)
    {
        // Stored before the switch so a later actualizarTextos call can reapply the same key.
        elemento = inv;
        // Keys not listed leave the current text unchanged.
        switch(inv)
        {
            case "nuevaHabitacion":
                // Each case copies a prepared static string. That string holds the price from the
                // last rebuild, which actualizarTextos performs just before it replays the key.
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_NUEVA_HABITACION;
                break;

            case "nuevaPista":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_NUEVA_PISTA;
                break;
            case "hotelUpgrade0":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_HOTE_UPGRADE0;
                break;
            case "hotelUpgrade1":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_HOTE_UPGRADE1;
                break;
            case "hotelUpgrade2":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_HOTE_UPGRADE2;
                break;


            case "piscinaUpgrade0":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_PIS_UPGRADE0;
                break;
            case "piscinaUpgrade1":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_PIS_UPGRADE1;
                break;
            case "piscinaUpgrade2":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_PIS_UPGRADE2;
                break;
            case "piscinaUpgrade3":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_PIS_UPGRADE3;
                break;


            case "huertaUpgrade0":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_HUERTA_UPGRADE0;
                break;
            case "huertaUpgrade1":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_HUERTA_UPGRADE1;
                break;
            case "huertaUpgrade2":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_HUERTA_UPGRADE2;
                break;
            case "huertaUpgrade3":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_HUERTA_UPGRADE3;
                break;
            case "huertaUpgrade4":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_HUERTA_UPGRADE4;
                break;

            case "plantarTodo":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_PLANTAR_TODO;
                break;
            case "recogerTodo":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_RECOGER_TODO;
                break;


            case "nuevoProgramador":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_NUEVA_HABITACION_PROGRAMADOR;
                break;
            case "indieUpgrade0":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_INDIE_UPGRADE0;
                break;
            case "indieUpgrade1":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_INDIE_UPGRADE1;
                break;


            case "nuevoMinero":
                // Shows the cost while fewer than 31 miners are hired. At 30 the hire text
                // appears; at 31 or more the limit message appears.
                if (Globals.nMineros<31)
                {                   
                    popUp.GetComponentInChildren<Text>().text = PopUp.DES_NUEVO_MINERO;
                }
                else
                {
                    popUp.GetComponentInChildren<Text>().text = "Max miners reached";
                }

                break;
            case "oroUpgrade0":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_ORO_UPGRADE0;
                break;
            case "oroUpgrade1":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_ORO_UPGRADE1;
                break;
            case "oroUpgrade2":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_ORO_UPGRADE2;
                break;


            // nuevaSala always shows its price, with no limit check as in nuevoMinero.
            case "nuevaSala":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_NUEVA_SALA_MUSICAL;
                break;
            case "musicUpgrade0":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_MUSIC_UPGRADE0;
                break;
            case "musicUpgrade1":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_MUSIC_UPGRADE1;
                break;


            case "clothsUpgrade0":
                // Cloth keys start at 0 while the texts start at 1, so clothsUpgradeN shows
                // DES_CLOTHS_UPGRADE(N+1). For example, clothsUpgrade2 shows the workers
                // production text.
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_CLOTHS_UPGRADE1;
                break;
            case "clothsUpgrade1":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_CLOTHS_UPGRADE2;
                break;
            case "clothsUpgrade2":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_CLOTHS_UPGRADE3;
                break;
            case "clothsUpgrade3":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_CLOTHS_UPGRADE4;
                break;
            case "clothsUpgrade4":
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_CLOTHS_UPGRADE5;
                break;
            case "clothsAutoProduction":
                // The text depends on whether autoproduction is on. Because actualizarTextos
                // replays this key, the text changes on the next refresh once
                // Globals.autoCrearProductos is set.
                if (Globals.autoCrearProductos)
                {
                    popUp.GetComponentInChildren<Text>().text = "Autoproduction activated.";
                }
                else
                {
                    popUp.GetComponentInChildren<Text>().text = PopUp.DES_CLOTHS_AUTOPRODUCTION;
                }
                
                break;

            //ARCHIVEMENTS
            case "achiev0":
                // Achievement texts are read from Achievements on every call, so replays through
                // actualizarTextos pick up any change to them.
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev0;
                break;
            case "achiev1":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev1;
                break;
            case "achiev2":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev2;
                break;
            case "achiev3":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev3;
                break;
            case "achiev4":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev4;
                break;
            case "achiev5":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev5;
                break;
            case "achiev6":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev6;
                break;
            case "achiev7":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev7;
                break;
            case "achiev8":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev8;
                break;
            case "achiev9":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev9;
                break;
            case "achiev10":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev10;
                break;
            case "achiev11":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev11;
                break;
            case "achiev12":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev12;
                break;
            case "achiev13":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev13;
                break;
            case "achiev14":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev14;
                break;
            case "achiev15":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev15;
                break;
            case "achiev16":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev16;
                break;
            case "achiev17":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev17;
                break;
            case "achiev18":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev18;
                break;
            case "achiev19":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev19;
                break;
            case "achiev20":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev20;
                break;
            case "achiev21":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev21;
                break;
            case "achiev22":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev22;
                break;
            case "achiev23":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev23;
                break;
            case "achiev24":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev24;
                break;
            case "achiev25":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev25;
                break;
            case "achiev26":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev26;
                break;
            case "achiev27":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev27;
                break;
            case "achiev28":
                popUp.GetComponentInChildren<Text>().text = Achievements.txtAchiev28;
                break;

            //PANEL MAPA
            case "map":
                // Map entries use fixed labels with no price.
                popUp.GetComponentInChildren<Text>().text = PopUp.DES_MAP;
                break;
            case "gotohotel":
                popUp.GetComponentInChildren<Text>().text = PopUp.HOTEL;
                break;
            case "gotopool":
                popUp.GetComponentInChildren<Text>().text = PopUp.POOL;
                break;
            case "gotohuerta":
                popUp.GetComponentInChildren<Text>().text = PopUp.HUERTA;
                break;
            case "gotoindie":
                popUp.GetComponentInChildren<Text>().text = PopUp.INDIE;
                break;
            case "gotomine":
                popUp.GetComponentInChildren<Text>().text = PopUp.MINE;
                break;
            case "gotomusic":
                popUp.GetComponentInChildren<Text>().text = PopUp.MUSIC;
                break;
            case "gotoropa":
                popUp.GetComponentInChildren<Text>().text = PopUp.CLOTHS;
                break;

        }
    }

    public void activarPopUp()
    {
        // Sets the flag before activating so the next Update positions and fills the panel. The
        // pop sound plays only when Globals.soundPop is on.
        mostrarPopUp = true;
        popUp.SetActive(true);
        if (Globals.soundPop)
        {
            game.snd.playSound("pop");
        }
        
    }

    public void desactivarPopUp()
    {
        // Clearing the flag stops Update and the coroutine from moving or refreshing the hidden
        // panel. elemento is kept, so a later activarPopUp shows the last configured text again.
        mostrarPopUp = false;
        popUp.SetActive(false);
    }

    public void verPopUp()
    {
        // Places the panel 10 pixels right of and 10 pixels below the cursor, since
        // Input.mousePosition has y growing upward. A cursor at (400, 300) gives (410, 290, -5).
        Vector3 pos = new Vector3(Input.mousePosition.x + 10, Input.mousePosition.y - 10, -5);
        popUp.GetComponent<RectTransform>().position = pos;
        
        // Calling SetActive every frame also reshows the panel if something else hid it while
        // mostrarPopUp is still set.
        popUp.SetActive(true);
    }

    public void actualizarTextos()
    {
        // Each line recomputes a cost string from its current price, so the text reflects
        // purchases made since the last refresh. For example, once buying a room raises
        // Globals.precioConstruirHabitacion, the next call writes the new price.
        DES_NUEVA_HABITACION = "Buy new room.\nCost: $" + Utils.representarNumero(Globals.precioConstruirHabitacion);
        DES_HOTE_UPGRADE0 = "Increase income per room.\nCost: " + Utils.representarNumero(UpgradesHotel.PRECIO_UPDATE_CASH);
        DES_HOTE_UPGRADE1 = "Increase the client rate.\nCost: " + Utils.representarNumero(UpgradesHotel.PRECIO_UPDATE_CLIENTRATE);
        DES_HOTE_UPGRADE2 = "Decrease the client time spent in a room.\nCost: " + Utils.representarNumero(UpgradesHotel.PRECIO_UPDATE_CLIENTTIME);
        DES_NUEVA_PISTA = "Buy new swimming pool track.\nCost: " + Utils.representarNumero(Globals.precioConstruirPista);
        DES_PIS_UPGRADE0 = "Increase income per ticket.\nCost: " + Utils.representarNumero(UpgradesPiscina.PRECIO_UPDATE_CASH);
        DES_PIS_UPGRADE1 = "Increase the swimmers rate.\nCost: " + Utils.representarNumero(UpgradesPiscina.PRECIO_UPDATE_CLIENTRATE);
        DES_PIS_UPGRADE2 = "Decrease the time a swimmer swims.\nCost: " + Utils.representarNumero(UpgradesPiscina.PRECIO_UPDATE_CLIENTTIME);
        DES_PIS_UPGRADE3 = "Increase the top swimmers per track.\nCost: " + Utils.representarNumero(UpgradesPiscina.PRECIO_UPDATE_NADADORES_PISTA);
        DES_HUERTA_UPGRADE0 = "Increase income per plant.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_CASH);
        DES_HUERTA_UPGRADE1 = "Decrease growing time.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_TIEMPO_CRECIMIENTO);
        DES_HUERTA_UPGRADE2 = "Allows you to plant all the sectors at one time.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_PLANTAR_TODO);
        DES_HUERTA_UPGRADE3 = "Allows you to collect all the grown plants at one time.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_RECOGER_TODO);
        DES_HUERTA_UPGRADE4 = "AutoFarm.\nCost: " + Utils.representarNumero(UpgradesHuerta.PRECIO_UPDATE_AUTOFARM);
        DES_NUEVA_HABITACION_PROGRAMADOR = "Hire programmer.\nCost: " + Utils.representarNumero(Globals.precioConstruirHabitacionProgramador);
        DES_INDIE_UPGRADE0 = "Increase income per videogame.\nCost: " + Utils.representarNumero(UpgradesIndie.PRECIO_UPDATE_CASH);
        DES_INDIE_UPGRADE1 = "Increase programmers coding speed.\nCost: " + Utils.representarNumero(UpgradesIndie.PRECIO_UPDATE_VELOCIDAD_PROGRAMADORES);
        DES_NUEVO_MINERO = "Hire miner.\nCost: " + Utils.representarNumero(Globals.precioMinero);
        DES_ORO_UPGRADE0 = "Increase gold per click.\nCost: " + Utils.representarNumero(UpgradesOro.PRECIO_UPDATE_ORO_CLICK);
        DES_ORO_UPGRADE1 = "Increase miner gold.\nCost: " + Utils.representarNumero(UpgradesOro.PRECIO_UPDATE_ORO_MINERO);
        DES_ORO_UPGRADE2 = "Increase miner speed.\nCost: " + Utils.representarNumero(UpgradesOro.PRECIO_UPDATE_INTERVALO_MINERO);
        DES_NUEVA_SALA_MUSICAL = "Enable studio room.\nCost: " + Utils.representarNumero(Globals.precioHabitacionEstudioMusical);
        DES_MUSIC_UPGRADE0 = "Increase income per sold record.\nCost: " + Utils.representarNumero(UpgradesMusic.PRECIO_UPDATE_CASH);
        DES_MUSIC_UPGRADE1 = "Increase singers recording speed.\nCost: " + Utils.representarNumero(UpgradesMusic.PRECIO_UPDATE_VELOCIDAD_CANTANTE);
        DES_CLOTHS_UPGRADE1 = "Increase value of every product.\nCost: " + Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_CASH);
        DES_CLOTHS_UPGRADE2 = "Increase the selling speed.\nCost: " + Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_VELOCIDAD_VENTA);
        DES_CLOTHS_UPGRADE3 = "Increase workers production.\nCost: " + Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_TRABAJADORES);
        DES_CLOTHS_UPGRADE4 = "Increase fabric per click.\nCost: " + Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_CLICK);
        DES_CLOTHS_UPGRADE5 = "Increase factory production.\nCost: " + Utils.representarNumero(UpgradesCloths.PRECIO_UPDATE_FABRICA);

        // The lines above only change the static strings; this call replays the stored key so the
        // visible Text is rewritten with them. With elemento "nuevoMinero" and 31 or more miners,
        // the limit message appears again instead of a price.
        configurarPopUp(elemento);
        // Runs on every refresh, so it is called every frame while the panel is shown.
        game.utils.actualizarTexto();
    }
}

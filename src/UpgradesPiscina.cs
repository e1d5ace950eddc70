/*
 * Runs the swimming pool's four upgrades: the price charged per use, the swimmer arrival interval,
 * the swim time and extra swimmers per track. Every frame, Update calls actualizarIconos, which
 * enables a button only while Globals.dinero covers the current price and the level is below that
 * row's bar count. comprarUpdate applies the effect to Globals, raises the level, charges the
 * price, multiplies the price by MULT_UPDATE, fills the bars and refreshes the hotel pop-up.
 * Levels and prices are static, so inicializar can repaint the bars from them when this object is
 * set up again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesPiscina : MonoBehaviour {


    public GameObject[] barrasUpgrade1;
    public GameObject[] barrasUpgrade2;
    public GameObject[] barrasUpgrade3;
    public GameObject[] barrasUpgrade4;

    public Button update1;
    public Button update2;
    public Button update3;
    public Button update4;

    /// <summary>
    /// These are the starting prices; each grows by a factor of 1.6 per purchase. For example, the
    /// cash upgrade costs 9000, then 14400, then 23040.
    /// </summary>
    public static float PRECIO_UPDATE_CASH = 9000;
    public static float PRECIO_UPDATE_CLIENTRATE = 8500;
    public static float PRECIO_UPDATE_CLIENTTIME = 18000;
    public static float PRECIO_UPDATE_NADADORES_PISTA = 80000;

    /// <summary>
    /// One multiplier is shared by all four upgrades, so every price grows at the same rate.
    /// </summary>
    public static float MULT_UPDATE = 1.6f;

    /// <summary>
    /// The cash upgrade multiplies the pool price by 1.5. The client-rate upgrade cuts the swimmer
    /// interval by 5 seconds. The client-time upgrade cuts the swim time by 10 seconds.
    /// </summary>
    public static float CASH_UPDATE = 1.5f;
    public static int CLIENT_RATE_UPDATE = 5;
    public static int TIEMPO_CLIENTE_UPDATE = 10;
    public static int NADADORES_PISTA = 1;

    /// <summary>
    /// These are floats used as loop bounds over the bar arrays. Each must not exceed its array's
    /// length, or the fill loops run past the end.
    /// </summary>
    public static float nivelUpgrade1 = 0;
    public static float nivelUpgrade2 = 0;
    public static float nivelUpgrade3 = 0;
    public static float nivelUpgrade4 = 0;

    public Sprite barraVacia;
    public Sprite barraLlena;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        actualizarIconos();
	}

    /// <summary>
    /// Paints the first level-many bars of each of the four rows full. Bars past the level keep
    /// whatever sprite they already have.
    /// </summary>
    public void inicializar()
    {
        for (int i = 0; i < nivelUpgrade1; i++)
        {
            barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
        }
        for (int i = 0; i < nivelUpgrade2; i++)
        {
            barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
        }
        for (int i = 0; i < nivelUpgrade3; i++)
        {
            barrasUpgrade3[i].GetComponent<Image>().sprite = barraLlena;
        }
        for (int i = 0; i < nivelUpgrade4; i++)
        {
            barrasUpgrade4[i].GetComponent<Image>().sprite = barraLlena;
        }
    }

    /// <summary>
    /// Indices 0 to 3 correspond to buttons update1 to update4.
    /// </summary>
    public void actualizarIconos()
    {
        if (recursosSuficientes(0) && !alcanzadoNivelMaximo(0))
        {
            update1.interactable = true;
        }
        else
        {
            update1.interactable = false;
        }
        if (recursosSuficientes(1) && !alcanzadoNivelMaximo(1))
        {
            update2.interactable = true;
        }
        else
        {
            update2.interactable = false;
        }
        if (recursosSuficientes(2) && !alcanzadoNivelMaximo(2))
        {
            update3.interactable = true;
        }
        else
        {
            update3.interactable = false;
        }
        if (recursosSuficientes(3) && !alcanzadoNivelMaximo(3))
        {
            update4.interactable = true;
        }
        else
            update4.interactable = false;
    }

    /// <summary>
    /// A level equal to or above the bar count counts as maxed. For example, with three bars, level
    /// 3 returns true. Any unknown index returns false.
    /// </summary>
    private bool alcanzadoNivelMaximo(int upd)
    {
        switch (upd)
        {
            case 0:
                if(nivelUpgrade1 < barrasUpgrade1.Length)
                {
                    return false;
                }
                return true;
            case 1:
                if(nivelUpgrade2 < barrasUpgrade2.Length)
                {
                    return false;
                }
                return true;
            case 2:
                if(nivelUpgrade3 < barrasUpgrade3.Length)
                {
                    return false;
                }
                return true;
            case 3:
                if (nivelUpgrade4 < barrasUpgrade4.Length)
                {
                    return false;
                }
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Compares money with each upgrade's current, already raised price. Any index other than 0 to
    /// 3 returns false.
    /// </summary>
    private bool recursosSuficientes(int upd)
    {
        if(upd == 0)
        {
            if (Globals.dinero >= PRECIO_UPDATE_CASH)
            {
                return true;
            }
            else
                return false;
        }
        else if (upd == 1)
        {
            if (Globals.dinero >= PRECIO_UPDATE_CLIENTRATE)
            {
                return true;
            }
            else
                return false;
        }
        else if (upd == 2)
        {
            if (Globals.dinero >= PRECIO_UPDATE_CLIENTTIME)
            {
                return true;
            }
            else
                return false;
        }
        else if (upd == 3)
        {
            if (Globals.dinero >= PRECIO_UPDATE_NADADORES_PISTA)
            {
                return true;
            }
            else
                return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Checks neither money nor level, so the caller must confirm both first, as actualizarIconos
    /// does. The current price is charged before it is multiplied, so the player pays the pre-raise
    /// amount.
    /// </summary>
    public void comprarUpdate(int upd){
        switch (upd)
        {
            case 0:
                Globals.precioOcuparPista *= CASH_UPDATE;
                nivelUpgrade1 ++;
                Globals.dinero -= PRECIO_UPDATE_CASH;
                PRECIO_UPDATE_CASH *= MULT_UPDATE;
                for (int i = 0; i < nivelUpgrade1; i++)
                {
                    barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
                }
                break;
            case 1:
                // Lowers the swimmer arrival interval by 5 seconds per level. No lower bound is
                // applied here.
                Globals.intervaloClientesPiscina -= CLIENT_RATE_UPDATE;
                nivelUpgrade2 ++;
                Globals.dinero -= PRECIO_UPDATE_CLIENTRATE;
                PRECIO_UPDATE_CLIENTRATE *= MULT_UPDATE;
                for (int i = 0; i < nivelUpgrade2; i++)
                {
                    barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
                }
                break;
            case 2:
                // Lowers each swimmer's time on a track by 10 seconds per level.
                Globals.tiempoClientePista -= TIEMPO_CLIENTE_UPDATE;
                nivelUpgrade3 ++;
                Globals.dinero -= PRECIO_UPDATE_CLIENTTIME;
                PRECIO_UPDATE_CLIENTTIME *= MULT_UPDATE;
                for (int i = 0; i < nivelUpgrade3; i++)
                {
                    barrasUpgrade3[i].GetComponent<Image>().sprite = barraLlena;
                }
                break;
            case 3:
                // The first purchase enables position 1, and every later one sets position 2.
                // After two purchases, nPersonasPista in Utils reports 3 people per track.
                if (Globals.habilitadaPos1 == false)
                {
                    Globals.habilitadaPos1 = true;
                }else
                {
                    Globals.habilitadaPos2 = true;
                }
                nivelUpgrade4 ++;
                Globals.dinero -= PRECIO_UPDATE_NADADORES_PISTA;
                PRECIO_UPDATE_NADADORES_PISTA *= MULT_UPDATE;
                // Refills bars from index 0 to the new level.
                for (int i = 0; i < nivelUpgrade4; i++)
                {
                    barrasUpgrade4[i].GetComponent<Image>().sprite = barraLlena;
                }
                break;
        }
        // Refreshes the shared pop-up so its texts reflect the changed prices and stats.
        GameControllerHotel.game.popUp.actualizarTextos();
    }
}

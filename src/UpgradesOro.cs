/*
 * Runs the gold mine's three upgrades: gold per click, gold per miner and the miner interval.
 * Every frame, Update calls actualizarIconos. That method enables each button only while
 * Globals.dinero covers the upgrade's current price and the upgrade's level is below the number of
 * bar images. comprarUpdate applies the effect, raises the level, charges the price, multiplies
 * the price by MULT_UPDATE, fills the bars and refreshes the hotel pop-up. Prices and levels are
 * static, so they are shared by every instance and outlive any one of them; inicializar redraws
 * the bars from them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesOro : MonoBehaviour {

    public GameObject[] barrasUpgrade1;
    public GameObject[] barrasUpgrade2;
    public GameObject[] barrasUpgrade3;

    public Button update1;
    public Button update2;
    public Button update3;

    /// <summary>
    /// These are the starting prices. After each purchase the price is multiplied by MULT_UPDATE,
    /// so the click upgrade costs 10000, then 17000, then 28900.
    /// </summary>
    public static float PRECIO_UPDATE_ORO_CLICK = 10000;
    public static float PRECIO_UPDATE_ORO_MINERO = 9500;
    public static float PRECIO_UPDATE_INTERVALO_MINERO = 9000;

    public static float MULT_UPDATE = 1.7f; 

    /// <summary>
    /// Click gold and miner gold are each multiplied by 2 per level. The miner interval drops by
    /// 0.5 seconds per level.
    /// </summary>
    public static float ORO_CLICK_UPDATE = 2;
    public static float ORO_MINERO_UPDATE = 2;
    public static float INTERVALO_UPDATE = 0.5f;

    /// <summary>
    /// Levels are floats compared against array lengths and used as loop bounds. Each must stay at
    /// or below the length of its bar array, or the fill loops index past its end.
    /// </summary>
    public static float nivelUpgrade1 = 0;
    public static float nivelUpgrade2 = 0;
    public static float nivelUpgrade3 = 0;

    public Sprite barraVacia;
    public Sprite barraLlena;

	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// Paints the first level-many bars of each row with barraLlena, taken from the static levels.
    /// It never sets barraVacia, so it can only add fill and never clear it.
    /// </summary>
    public void inicializar()
    {
        for(int i = 0; i < nivelUpgrade1; i++)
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
    }
	
	// Update is called once per frame
	void Update () {
        actualizarIconos();
	}

    /// <summary>
    /// Buttons update1, update2 and update3 map to indices 0, 1 and 2 of both checks. A button is
    /// enabled only when both checks pass.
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
    }

    /// <summary>
    /// The maximum level equals the bar count: with five bars, level 5 returns true and disables
    /// the button. Any other index returns false.
    /// </summary>
    private bool alcanzadoNivelMaximo(int upd)
    {
        switch (upd)
        {
            case 0:
                if (nivelUpgrade1 < barrasUpgrade1.Length)
                {
                    return false;
                }
                return true;
            case 1:
                if (nivelUpgrade2 < barrasUpgrade2.Length)
                {
                    return false;
                }
                return true;
            case 2:
                if (nivelUpgrade3 < barrasUpgrade3.Length)
                {
                    return false;
                }
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Compares money with the upgrade's current price, which has already been raised by earlier
    /// purchases. Any index other than 0 to 2 counts as unaffordable.
    /// </summary>
    private bool recursosSuficientes(int upd)
    {
        if (upd == 0)
        {
            if (Globals.dinero >= PRECIO_UPDATE_ORO_CLICK)
            {
                return true;
            }
            else
                return false;
        }
        else if(upd == 1)
        {
            if (Globals.dinero >= PRECIO_UPDATE_ORO_MINERO)
            {
                return true;
            }
            else
                return false;
        }
        else if (upd == 2)
        {
            if (Globals.dinero >= PRECIO_UPDATE_INTERVALO_MINERO)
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
    /// Checks neither money nor level itself, so the caller must first confirm both, as
    /// actualizarIconos does. The old price is charged before the price is raised. Example: with
    /// 10000 as the price, 10000 is deducted and the next price becomes 17000.
    /// </summary>
    public void comprarUpdate(int upd){
        switch (upd)
        {
            case 0:
                Globals.oroClick *= ORO_CLICK_UPDATE;
                nivelUpgrade1 ++;
                Globals.dinero -= PRECIO_UPDATE_ORO_CLICK;
                PRECIO_UPDATE_ORO_CLICK *= MULT_UPDATE;
                // Refills from index 0 up to the new level, so the row stays correct even if
                // earlier bars were never painted.
                for (int i = 0; i<nivelUpgrade1; i++)
                {
                    barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
                }
                break;

            case 1:
                Globals.oroMinero *= ORO_MINERO_UPDATE;
                nivelUpgrade2 ++;
                Globals.dinero -= PRECIO_UPDATE_ORO_MINERO;
                PRECIO_UPDATE_ORO_MINERO *= MULT_UPDATE;
                for (int i = 0; i < nivelUpgrade2; i++)
                {
                    barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
                }
                break;

            case 2:
                Globals.intervaloMinero -= INTERVALO_UPDATE;
                nivelUpgrade3 ++;
                Globals.dinero -= PRECIO_UPDATE_INTERVALO_MINERO;
                PRECIO_UPDATE_INTERVALO_MINERO *= MULT_UPDATE;
                for (int i = 0; i < nivelUpgrade3; i++)
                {
                    barrasUpgrade3[i].GetComponent<Image>().sprite = barraLlena;
                }
                break;
        }
        // Refreshes the shared pop-up texts so they show the new values.
        GameControllerHotel.game.popUp.actualizarTextos();
    }
}

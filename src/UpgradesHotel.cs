/*
 * Sells three upgrades for the hotel, paid from Globals.dinero: higher room rent, a shorter
 * interval between clients and a shorter client stay. Update runs actualizarIconos every frame,
 * which enables each button only when its current price is affordable and its level is below that
 * upgrade's bar count. comprarUpdate changes the matching Globals value, raises the static level,
 * charges the price, scales the price by MULT_UPDATE and fills the bars. inicializar repaints the
 * filled bars from the static levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesHotel : MonoBehaviour
{
    /* **************************************************************************** DATOS

        UPGRADE 1 - BENEFICIOS HOTEL x1.35
        UPGRADE 2 - FREC DE CLIENTES
        UPGRADE 3 - TIEMPO DE RESERVA

    **************************************************************************** DATOS */

    /* ******************************************************** Upgrades

    -   Upgrade para aumentar beneficios del hotel.
    -   Upgrade para aumentar la frecuencia de clientes
    -   Upgrade que reduce el tiempo de reserva de los clientes
    */

    // PRECIOS
    public static float PRECIO_UPDATE_CASH = 60;
    /// <summary>
    /// Current prices, grown by 1.6 on each purchase: rent goes 60, then 96, then 153.6.
    /// </summary>
    public static float PRECIO_UPDATE_CLIENTRATE = 30;
    public static float PRECIO_UPDATE_CLIENTTIME = 40;

    // MULTIPLICADORES
    public static float MULT_UPDATE = 1.6f;

    // RATIOS DE UPGRADING
    public static float CASH_UPDATE = 1.35f;
    /// <summary>
    /// Both are ints subtracted from Globals values per level, not multipliers.
    /// </summary>
    public static int CLIENT_RATE_UPDATE = 5;
    public static int TIEMPO_CLIENTE_UPDATE = 10;

    // BOTONES
    public GameObject[] barrasUpgrade1;
    public GameObject[] barrasUpgrade2;
    public GameObject[] barrasUpgrade3;
    public UnityEngine.UI.Button update1;
    public UnityEngine.UI.Button update2;
    public UnityEngine.UI.Button update3;

    //NIVELES EN UPGRADES
    public static float nivelUpgrate1;
    /// <summary>
    /// Static levels shared by every instance; each one must stay within its bar array length for
    /// the fill loops.
    /// </summary>
    public static float nivelUpgrate2;
    public static float nivelUpgrate3;

    // Sprites barras upgrades
    public Sprite barraVacia;
    public Sprite barraLlena;


    void Start()
    {
    }


    void Update()
    {
        // Polled every frame so the buttons follow money changes made elsewhere.
        actualizarIconos();
    }

    public void inicializar()
    {
        // Fills only the bars below each stored level and leaves the rest untouched.
        for(var i = 0; i < nivelUpgrate1; i++)
        {
             barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
        }

        for(var i = 0; i < nivelUpgrate2; i++)
        {
             barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
        }

        for(var i = 0; i < nivelUpgrate3; i++)
        {
             barrasUpgrade3[i].GetComponent<Image>().sprite = barraLlena;
        }
    }

    public void actualizarIconos()
    {
        // Habilitar los botones o deshabilitarlos pudiendo comprar o no comprar upgrades
        if(recursosSuficientes(0) && !alcanzadoNivelMaximo(0))
        {
            update1.interactable = true;
        }
        else
        {
            update1.interactable = false;
        }

        if(recursosSuficientes(1) && !alcanzadoNivelMaximo(1))
        {
            update2.interactable = true;
        }
        else
        {
            update2.interactable = false;
        }

        if(recursosSuficientes(2) && !alcanzadoNivelMaximo(2))
        {
            update3.interactable = true;
        }
        else
        {
            update3.interactable = false;
        }

    }

    /// <summary>
    /// The bar count is the maximum level; an unknown index returns false.
    /// </summary>
    bool alcanzadoNivelMaximo(int upd)
    {
        switch (upd) {
          case 0:
            if(nivelUpgrate1 < barrasUpgrade1.Length)
            {
                return false;
            }
            return true;
          case 1:
            if(nivelUpgrate2 < barrasUpgrade2.Length)
            {
                return false;
            }
            return true;
          case 2:
            if(nivelUpgrate3 < barrasUpgrade3.Length)
            {
                return false;
            }
            return true;
          default:
            return false;
        }
    }

    /// <summary>
    /// An unknown index returns false, which disables the matching button.
    /// </summary>
    bool recursosSuficientes(int upd)
    {
        if(upd == 0)
        {
          if (Globals.dinero >= PRECIO_UPDATE_CASH)
          {
            return true;
          }
          return false;
        }
        else if(upd == 1)
        {
          if (Globals.dinero >= PRECIO_UPDATE_CLIENTRATE)
          {
            return true;
          }
          return false;
        }
        else if(upd == 2)
        {
          if (Globals.dinero >= PRECIO_UPDATE_CLIENTTIME)
          {
            return true;
          }
          return false;
        }

        return false;
    }

    /// <summary>
    /// Money and level are not checked here, so it relies on being called only for an enabled
    /// button.
    /// </summary>
    public void comprarUpdate(int upd)
    {
        switch (upd){
          case 0:
            // Compounds: two levels give 1.35 times 1.35, about 1.82 times the rent at the time of
            // the first purchase.
            Globals.precioAlquilarHabitacion *= CASH_UPDATE;
            nivelUpgrate1++;
            Globals.dinero -= PRECIO_UPDATE_CASH;
            PRECIO_UPDATE_CASH *= MULT_UPDATE;

            for (int i = 0; i < nivelUpgrate1; i++)
            {
                 barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
            }
            break;
            // fin caso upgrade 1

          case 1:
            // Each level shortens the client interval by 5.
            Globals.intervaloClientesHotel -= CLIENT_RATE_UPDATE;
            nivelUpgrate2++;
            Globals.dinero -= PRECIO_UPDATE_CLIENTRATE;
            PRECIO_UPDATE_CLIENTRATE *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrate2; i++)
            {
                 barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
            }
            break;

            // fin caso upgrade 2

          case 2:
            // The level is tested before it is incremented, so the fifth purchase (level 4 going
            // to 5) takes 5 instead of 10; five purchases remove 45 in total.
            if(nivelUpgrate3 == 4)
            {
              Globals.tiempoClienteHabitacion -= 5;
            }
            else
            {
              Globals.tiempoClienteHabitacion -= TIEMPO_CLIENTE_UPDATE;
            }

            nivelUpgrate3++;
            // Charging before the price grows makes the buyer pay 40, then 64, then 102.4.
            Globals.dinero -= PRECIO_UPDATE_CLIENTTIME;
            PRECIO_UPDATE_CLIENTTIME *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrate3; i++)
            {
                 barrasUpgrade3[i].GetComponent<Image>().sprite = barraLlena;
            }

            break;
            // fin caso upgrade 3

        }
        // actualizo textos de la interfaz (con datos de las variables)
        GameControllerHotel.game.popUp.actualizarTextos();
    }
}

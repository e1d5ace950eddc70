/*
 * Sells two upgrades for the music business, paid from Globals.dinero: a multiplier on record
 * profits and an additive boost to singer speed. Update runs actualizarIconos every frame, which
 * enables each button only when its current price is affordable and its level is below its bar
 * count. comprarUpdate applies the effect, raises the static level, charges the price, scales the
 * price by MULT_UPDATE and fills the bars; inicializar repaints the bars from the static levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesMusic : MonoBehaviour
{
    /* **************************************************************************** DATOS

        UPGRADE 1 - BENEFICIOS discos
        UPGRADE 2 - VELOCIDAD DISCOS POR CLICK

    **************************************************************************** DATOS */

    /* ******************************************************** Upgrades

    -   Upgrade para aumentar beneficios de los discos.
    -   Upgrade para aumentar la velocidad del cantante.
    */

    // PRECIOS
    public static float PRECIO_UPDATE_CASH = 15000;
    /// <summary>
    /// Current prices, each multiplied by 1.75 when bought: records go 15000, then 26250, then
    /// 45937.5.
    /// </summary>
    public static float PRECIO_UPDATE_VELOCIDAD_CANTANTE = 8000;

    // MULTIPLICADORES
    public static float MULT_UPDATE = 1.75f;

    // RATIOS DE UPGRADING
    public static float CASH_UPDATE = 1.3f;
    /// <summary>
    /// Added, not multiplied: each level adds 1 to the singer's speed.
    /// </summary>
    public static float VELOCIDAD_UPDATE = 1f;

    // BOTONES
    public GameObject[] barrasUpgrade1;
    public GameObject[] barrasUpgrade2;
    public UnityEngine.UI.Button update1;
    public UnityEngine.UI.Button update2;

    //NIVELES EN UPGRADES
    public static float nivelUpgrade1;
    public static float nivelUpgrade2;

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
        // Fills only the bars below each stored level; higher bars keep their sprite.
        for(var i = 0; i < nivelUpgrade1; i++)
        {
             barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
        }

        for(var i = 0; i < nivelUpgrade2; i++)
        {
             barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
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

    }

    /// <summary>
    /// The bar count is the maximum level; an unknown index returns false.
    /// </summary>
    bool alcanzadoNivelMaximo(int upd)
    {
        switch (upd) {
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
          default:
            return false;
        }
    }

    /// <summary>
    /// An unknown index returns false, which disables the button.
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
          if (Globals.dinero >= PRECIO_UPDATE_VELOCIDAD_CANTANTE)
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
            // Compounds: two levels give 1.3 times 1.3, which is 1.69 times the profit at the time
            // of the first purchase.
            Globals.beneficiosDisco *= CASH_UPDATE;
            nivelUpgrade1++;
            // Charged before the price grows, so the buyer pays the old price.
            Globals.dinero -= PRECIO_UPDATE_CASH;
            PRECIO_UPDATE_CASH *= MULT_UPDATE;

            for (int i = 0; i < nivelUpgrade1; i++)
            {
                 barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
            }
            break;
            // fin caso upgrade 1

          case 1:
            Globals.velocidadCantante += VELOCIDAD_UPDATE;
            nivelUpgrade2++;
            Globals.dinero -= PRECIO_UPDATE_VELOCIDAD_CANTANTE;
            PRECIO_UPDATE_VELOCIDAD_CANTANTE *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrade2; i++)
            {
                 barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
            }
            break;

            // fin caso upgrade 2
        }
        // actualizo textos de la interfaz (con datos de las variables)
        GameControllerHotel.game.popUp.actualizarTextos();
    }
}

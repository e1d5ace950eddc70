/*
 * Sells two upgrades for the indie game business, paid from Globals.dinero: a multiplier on game
 * profits and an additive boost to programmer speed. Update runs actualizarIconos every frame,
 * which enables each button only when its current price is affordable and its level is below its
 * bar count. comprarUpdate applies the effect, raises the static level, charges the price, scales
 * the price by MULT_UPDATE and fills the bars; inicializar repaints the bars from the static
 * levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesIndie : MonoBehaviour
{
    /* **************************************************************************** DATOS

        UPGRADE 1 - BENEFICIOS juego x1.45
        UPGRADE 2 - VELOCIDAD juegos +0.5

    **************************************************************************** DATOS */

    /* ******************************************************** Upgrades

    -   Upgrade para aumentar beneficios del los juegos.
    -   Upgrade para aumentar la frecuencia de creacion de los juegos.
    */

    // PRECIOS
    public static float PRECIO_UPDATE_CASH = 16000;
    /// <summary>
    /// Current prices, each multiplied by 1.8 when bought: profit goes 16000, then 28800.
    /// </summary>
    public static float PRECIO_UPDATE_VELOCIDAD_PROGRAMADORES = 9000;

    // MULTIPLICADORES
    public static float MULT_UPDATE = 1.8f;

    // RATIOS DE UPGRADING
    public static float CASH_UPDATE = 1.45f;
    /// <summary>
    /// The speed upgrade is additive, with 0.5 added per level.
    /// </summary>
    public static float VELOCIDAD_UPDATE = 0.5f;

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
        // Polled every frame so the buttons track money changed by other code.
        actualizarIconos();
    }

    public void inicializar()
    {
        // Fills only the bars below each stored level; each level must not exceed its array
        // length.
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
    /// An unknown index returns false, which keeps its button disabled.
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
          if (Globals.dinero >= PRECIO_UPDATE_VELOCIDAD_PROGRAMADORES)
          {
            return true;
          }
          return false;
        }

        return false;
    }

    /// <summary>
    /// Does not re-check money or level, so it must only be called for a button that
    /// actualizarIconos enabled.
    /// </summary>
    public void comprarUpdate(int upd)
    {
        switch (upd){
          case 0:
            // Compounds: two levels give 1.45 times 1.45, about 2.10 times the profit at the time
            // of the first purchase.
            Globals.beneficiosJuego *= CASH_UPDATE;
            nivelUpgrade1++;
            // The price is charged before it grows, so the buyer pays the old price.
            Globals.dinero -= PRECIO_UPDATE_CASH;
            PRECIO_UPDATE_CASH *= MULT_UPDATE;

            for (int i = 0; i < nivelUpgrade1; i++)
            {
                 barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
            }
            break;
            // fin caso upgrade 1

          case 1:
            // Three levels add 1.5 to the programmers' speed.
            Globals.velocidadProgramadores += VELOCIDAD_UPDATE;
            nivelUpgrade2++;
            Globals.dinero -= PRECIO_UPDATE_VELOCIDAD_PROGRAMADORES;
            PRECIO_UPDATE_VELOCIDAD_PROGRAMADORES *= MULT_UPDATE;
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

/*
 * Sells five repeatable upgrades for the clothing business. Each one spends Globals.dinero to
 * raise a shared value in Globals: garment values, sale speed, production speed of every item,
 * per-click output or cloth-factory output. Every frame, Update runs actualizarIconos, which
 * enables a button only when recursosSuficientes finds the current price affordable and
 * alcanzadoNivelMaximo finds the level below that upgrade's bar count. comprarUpdate applies the
 * effect, raises the static level, charges the current price, scales that price by MULT_UPDATE and
 * fills the bars up to the new level. inicializar repaints the filled bars from the static levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesCloths : MonoBehaviour
{
    /* **************************************************************************** DATOS

        UPGRADE 1 - BENEFICIOS PRENDAS
        UPGRADE 2 - VELOCIDAD VENTAS
        UPGRADE 3 - VELOCIDAD MAQUINAS/EMPLEADOS
        UPGRADE 4 - AUMENTAR PRODUCCION CLICK x1.8
        UPGRADE 5 - AUMENTAR VELOCIDAD FABRICA x1.2

    **************************************************************************** DATOS */

    // PRECIOS
    public static float PRECIO_UPDATE_CASH = 15000;
    /// <summary>
    /// These prices are the current prices, not constants, because each purchase multiplies its own
    /// price by MULT_UPDATE; being static, they are shared by every instance of this component.
    /// </summary>
    public static float PRECIO_UPDATE_VELOCIDAD_VENTA = 8000;
    public static float PRECIO_UPDATE_TRABAJADORES = 5000;
    public static float PRECIO_UPDATE_CLICK = 3000;
    public static float PRECIO_UPDATE_FABRICA = 5000;

    // MULTIPLICADORES
    public static float MULT_UPDATE = 1.75f;

    // RATIOS DE UPGRADING
    public static float CASH_UPDATE = 1.35f;
    /// <summary>
    /// CASH_UPDATE, CLICK_UPDATE and FABRICA_UPDATE multiply their targets, while VELOCIDAD_UPDATE
    /// and PRODUCCION_UPDATE are added once per level; three cash upgrades, for example, scale
    /// garment values by 1.35 cubed, about 2.46.
    /// </summary>
    public static float VELOCIDAD_UPDATE = 0.05f;
    public static float PRODUCCION_UPDATE = 0.001f;
    public static float CLICK_UPDATE = 1.8f;
    public static float FABRICA_UPDATE = 1.2f;

    // BOTONES
    public GameObject[] barrasUpgrade1;
    /// <summary>
    /// Each array's length is that upgrade's maximum level as read by alcanzadoNivelMaximo, and its
    /// first nivel entries get the barraLlena sprite.
    /// </summary>
    public GameObject[] barrasUpgrade2;
    public GameObject[] barrasUpgrade3;
    public GameObject[] barrasUpgrade4;
    public GameObject[] barrasUpgrade5;
    public UnityEngine.UI.Button update1;
    public UnityEngine.UI.Button update2;
    public UnityEngine.UI.Button update3;
    public UnityEngine.UI.Button update4;
    public UnityEngine.UI.Button update5;

    //NIVELES EN UPGRADES
    public static float nivelUpgrade1;
    /// <summary>
    /// Levels are floats compared against int lengths and used as loop bounds; a level of 2 fills
    /// bars 0 and 1.
    /// </summary>
    public static float nivelUpgrade2;
    public static float nivelUpgrade3;
    public static float nivelUpgrade4;
    public static float nivelUpgrade5;

    // Sprites barras upgrades
    public Sprite barraVacia;
    public Sprite barraLlena;


    void Start()
    {
    }


    void Update()
    {
        // Re-evaluating every frame keeps the buttons in step with Globals.dinero, which other
        // code can change at any time.
        actualizarIconos();
    }

    public void inicializar()
    {
        // Only bars below the stored level are set to full, and bars above it keep whatever sprite
        // they have; each level must not exceed its array length or the indexing throws.
        for(var i = 0; i < nivelUpgrade1; i++)
        {
             barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
        }

        for(var i = 0; i < nivelUpgrade2; i++)
        {
             barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
        }

        for(var i = 0; i < nivelUpgrade3; i++)
        {
             barrasUpgrade3[i].GetComponent<Image>().sprite = barraLlena;
        }

        for(var i = 0; i < nivelUpgrade4; i++)
        {
             barrasUpgrade4[i].GetComponent<Image>().sprite = barraLlena;
        }

        for(var i = 0; i < nivelUpgrade5; i++)
        {
             barrasUpgrade5[i].GetComponent<Image>().sprite = barraLlena;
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

        if(recursosSuficientes(3) && !alcanzadoNivelMaximo(3))
        {
            update4.interactable = true;
        }
        else
        {
            update4.interactable = false;
        }

        // The fifth upgrade also needs Globals.nivelFabricaTela to be at least 1.
        if(recursosSuficientes(4) && !alcanzadoNivelMaximo(4) && Globals.nivelFabricaTela >= 1)
        {
            update5.interactable = true;
        }
        else
        {
            update5.interactable = false;
        }


    }

    /// <summary>
    /// Returns true once the level reaches the number of bar objects; an index outside 0 to 4
    /// returns false.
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
          case 2:
            if(nivelUpgrade3 < barrasUpgrade3.Length)
            {
                return false;
            }
            return true;
         case 3:
            if(nivelUpgrade4 < barrasUpgrade4.Length)
            {
                return false;
            }
            return true;
         case 4:
            if(nivelUpgrade5 < barrasUpgrade5.Length)
            {
                return false;
            }
            return true;
          default:
            return false;
        }
    }

    /// <summary>
    /// Compares money against the already-scaled current price; an unknown index returns false, so
    /// actualizarIconos disables its button.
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
          if (Globals.dinero >= PRECIO_UPDATE_VELOCIDAD_VENTA)
          {
            return true;
          }
          return false;
        }
        else if(upd == 2)
        {
          if (Globals.dinero >= PRECIO_UPDATE_TRABAJADORES)
          {
            return true;
          }
          return false;
        }
        else if(upd == 3)
        {
          if (Globals.dinero >= PRECIO_UPDATE_CLICK)
          {
            return true;
          }
          return false;
        }
        else if(upd == 4)
        {
          if (Globals.dinero >= PRECIO_UPDATE_FABRICA)
          {
            return true;
          }
          return false;
        }

        return false;
    }

    /// <summary>
    /// Neither money nor level is checked here, so callers must invoke it only for an upgrade that
    /// actualizarIconos left enabled; an index outside 0 to 4 changes nothing but still refreshes
    /// the texts.
    /// </summary>
    public void comprarUpdate(int upd)
    {
        switch (upd){
          case 0:
            Globals.valorCap *= CASH_UPDATE;
            Globals.valorShirt *= CASH_UPDATE;
            Globals.valorTrousers *= CASH_UPDATE;
            Globals.valorSocks *= CASH_UPDATE;
            nivelUpgrade1++;
            // Money is charged before the price grows, so the buyer pays the old price: 15000 now,
            // then 26250, then 45937.5.
            Globals.dinero -= PRECIO_UPDATE_CASH;
            PRECIO_UPDATE_CASH *= MULT_UPDATE;

            for (int i = 0; i < nivelUpgrade1; i++)
            {
                 barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
            }
            break;
            // fin caso upgrade 1

          case 1:
            // Additive: each level adds 0.05 to the sale speed rather than scaling it.
            Globals.velocidadVentaRopa += VELOCIDAD_UPDATE;
            nivelUpgrade2++;
            Globals.dinero -= PRECIO_UPDATE_VELOCIDAD_VENTA;
            PRECIO_UPDATE_VELOCIDAD_VENTA *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrade2; i++)
            {
                 barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
            }
            break;

            // fin caso upgrade 2

          case 2:
            // Each level adds 0.001 to all four production speeds, the same amount to each.
            Globals.velProdCaps += PRODUCCION_UPDATE;
            Globals.velProdShirts += PRODUCCION_UPDATE;
            Globals.velProdTrousers += PRODUCCION_UPDATE;
            Globals.velProdSocks += PRODUCCION_UPDATE;
            nivelUpgrade3++;
            Globals.dinero -= PRECIO_UPDATE_TRABAJADORES;
            PRECIO_UPDATE_TRABAJADORES *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrade3; i++)
            {
                 barrasUpgrade3[i].GetComponent<Image>().sprite = barraLlena;
            }

            break;
            // fin caso upgrade 3

          case 3:
            // Compounds: two levels give 1.8 times 1.8, which is 3.24 times the per-click output
            // at the time of the first purchase.
            Globals.fabricPerClick *= CLICK_UPDATE;
            nivelUpgrade4++;
            Globals.dinero -= PRECIO_UPDATE_CLICK;
            PRECIO_UPDATE_CLICK *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrade4; i++)
            {
                 barrasUpgrade4[i].GetComponent<Image>().sprite = barraLlena;
            }

            break;
            // fin caso upgrade 4

          case 4:
            // Each level multiplies factory output by 1.2; this upgrade is reachable only once the
            // cloth factory level is at least 1.
            Globals.produccionFabricaTela *= FABRICA_UPDATE;
            nivelUpgrade5++;
            Globals.dinero -= PRECIO_UPDATE_FABRICA;
            PRECIO_UPDATE_FABRICA *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrade5; i++)
            {
                 barrasUpgrade5[i].GetComponent<Image>().sprite = barraLlena;
            }


            break;
            // fin caso upgrade 5
        }
        // actualizo textos de la interfaz (con datos de las variables)
        GameControllerHotel.game.popUp.actualizarTextos();
    }
}

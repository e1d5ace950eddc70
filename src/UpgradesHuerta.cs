/*
 * Sells five upgrades for the garden, paid from Globals.dinero: a vegetable profit multiplier,
 * shorter growth time, unlock flags for plant-all and harvest-all, and auto-farming. Update calls
 * actualizarIconos every frame, which enables each button only when its current price is
 * affordable and its level is below its bar count. comprarUpdate applies the effect, raises the
 * static level, charges the price, scales the price by MULT_UPDATE and fills the bars. The fifth
 * upgrade also starts the autoFarm coroutine of the GameControllerHuerta found in Start, once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesHuerta : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start from the same GameObject; case 4 of comprarUpdate starts its autoFarm
    /// coroutine through this reference.
    /// </summary>
    public GameControllerHuerta game;

    /* **************************************************************************** DATOS

        UPGRADE 1 - BENEFICIOS HUERTA x1.5
        UPGRADE 2 - VELOCIDAD CRECIMIENTO
        UPGRADE 3 - NUEVO BOTON PLANTAR TODO
        UPGRADE 4 - NUEVO RECOGER TODO
        UPGRADE 5 - AUTOFARM NUEVA MEJORA

    **************************************************************************** DATOS */

    /* ******************************************************** Upgrades

    -   Upgrade para aumentar los precios de las verduras
    -   Upgrade para reducir el tiempo de crecimiento
    -   Upgrade que desbloquea la funcion de plantar todo dentro de la casa. (Permite plantar en todas las casas a la vez)
    -   Upgrade que desbloquea la funcion de recoger todo dentro de la casa. (Permite recoger de todas las casas a la vez)
    -   Upgrade que desbloquea la funcion de autofarm que recolecta sola cada intavaloAutoFarm segundos.

    */

    // PRECIOS
    public static float PRECIO_UPDATE_CASH = 23000;
    /// <summary>
    /// Current prices, each multiplied by 1.8 when bought; the unlock upgrades also grow, which
    /// matters only if their bar arrays allow more than one level.
    /// </summary>
    public static float PRECIO_UPDATE_TIEMPO_CRECIMIENTO = 14000;
    public static float PRECIO_UPDATE_PLANTAR_TODO = 220000;
    public static float PRECIO_UPDATE_RECOGER_TODO = 370000;
    public static float PRECIO_UPDATE_AUTOFARM = 80000;

    // MULTIPLICADORES
    public static float MULT_UPDATE = 1.8f;

    // RATIOS DE UPGRADING
    public static float CASH_UPDATE = 1.5f;
    /// <summary>
    /// Both are subtracted per level: growth time drops by 3 and the auto-farm interval by 5.
    /// </summary>
    public static float TIEMPO_CRECIMIENTO_UPDATE = 3;
    public static float TIEMPO_AUTOFARM = 5;

    // BOTONES
    public GameObject[] barrasUpgrade1;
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
    /// Static levels shared by every instance; each must not exceed its bar array length, or the
    /// fill loops index past the end.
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
        // Requires a GameControllerHuerta on this same GameObject, because the autofarm purchase
        // starts its coroutine through game.
        game = GetComponent<GameControllerHuerta>();
    }


    void Update()
    {
        // Polled every frame so the buttons follow money changes made elsewhere.
        actualizarIconos();
    }

    public void inicializar()
    {
        // Marks only the bars below each stored level as full; higher bars keep their current
        // sprite.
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

        if(recursosSuficientes(4) && !alcanzadoNivelMaximo(4))
        {
            update5.interactable = true;
        }
        else
        {
            update5.interactable = false;
        }

    }

    /// <summary>
    /// The bar count is the maximum level; an index outside 0 to 4 returns false.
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
    /// Checks the already-scaled current price; an unknown index returns false, so its button stays
    /// disabled.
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
          if (Globals.dinero >= PRECIO_UPDATE_TIEMPO_CRECIMIENTO)
          {
            return true;
          }
          return false;
        }
        else if(upd == 2)
        {
          if (Globals.dinero >= PRECIO_UPDATE_PLANTAR_TODO)
          {
            return true;
          }
          return false;
        }
        else if(upd == 3)
        {
          if (Globals.dinero >= PRECIO_UPDATE_RECOGER_TODO)
          {
            return true;
          }
          return false;
        }
        else if(upd == 4)
        {
          if (Globals.dinero >= PRECIO_UPDATE_AUTOFARM)
          {
            return true;
          }
          return false;
        }


        return false;
    }

    /// <summary>
    /// Neither money nor level is checked here, so callers must only invoke it for a button that
    /// actualizarIconos enabled.
    /// </summary>
    public void comprarUpdate(int upd)
    {
        switch (upd){
          case 0:
            // Compounds: two levels give 1.5 times 1.5, which is 2.25 times the profit at the time
            // of the first purchase.
            Globals.beneficiosHuerta *= CASH_UPDATE;
            nivelUpgrade1++;
            Globals.dinero -= PRECIO_UPDATE_CASH;
            // The price is charged before it grows: 23000 now, then 41400 on the next purchase.
            PRECIO_UPDATE_CASH *= MULT_UPDATE;

            for (int i = 0; i < nivelUpgrade1; i++)
            {
                 barrasUpgrade1[i].GetComponent<Image>().sprite = barraLlena;
            }
            break;
            // fin caso upgrade 1

          case 1:
            // Each level removes 3 from the growth time.
            Globals.tiempoCrecimientoHuerta -= TIEMPO_CRECIMIENTO_UPDATE;
            nivelUpgrade2++;
            Globals.dinero -= PRECIO_UPDATE_TIEMPO_CRECIMIENTO;
            PRECIO_UPDATE_TIEMPO_CRECIMIENTO *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrade2; i++)
            {
                 barrasUpgrade2[i].GetComponent<Image>().sprite = barraLlena;
            }
            break;

            // fin caso upgrade 2

          case 2:
            // Sets the unlock flag; buying again only charges money and fills another bar, since
            // the flag is already true.
            Globals.habilitadoPlantarTodo = true;
            nivelUpgrade3++;
            Globals.dinero -= PRECIO_UPDATE_PLANTAR_TODO;
            PRECIO_UPDATE_PLANTAR_TODO *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrade3; i++)
            {
                 barrasUpgrade3[i].GetComponent<Image>().sprite = barraLlena;
            }

            break;
            // fin caso upgrade 3

          case 3:
            // Same pattern as plant-all: the flag turns on the harvest-all feature, and later
            // levels change nothing else.
            Globals.habilitadoRecogerTodo = true;
            nivelUpgrade4++;
            Globals.dinero -= PRECIO_UPDATE_RECOGER_TODO;
            PRECIO_UPDATE_RECOGER_TODO *= MULT_UPDATE;
            //ACTUALIZO SPRITE
            for(int i = 0; i < nivelUpgrade4; i++)
            {
                 barrasUpgrade4[i].GetComponent<Image>().sprite = barraLlena;
            }


            break;
            // fin caso upgrade 4

          case 4:
            // Runs on every purchase, including the first, so the interval shrinks by 5 per level.
            Globals.intervaloAutofarm -= TIEMPO_AUTOFARM;
            nivelUpgrade5++;
            // The flag guards the start so that only one autoFarm coroutine is launched; it runs
            // on this MonoBehaviour, which owns it.
            if(!Globals.autoFarm)
            {
              Globals.autoFarm = true;
              StartCoroutine(game.autoFarm());
            }
            // Charged before the price grows: 80000, then 144000.
            Globals.dinero -= PRECIO_UPDATE_AUTOFARM;
            PRECIO_UPDATE_AUTOFARM *= MULT_UPDATE;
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

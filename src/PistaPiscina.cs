/*
 * Represents one swimming pool lane with up to three diving-board slots, tinted to show whether
 * the lane is bought. encender lights the lane and marks it bought, and apagar only dims it.
 * alojar lights the lane, clears the pool controller's hayClienteDentro flag, spawns a swimmer at
 * a free slot and may play a splash. The vacante0 to vacante2 flags are shared with Nadador: this
 * class sets one to false when a swimmer arrives, and the swimmer sets it back to true when it
 * leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class PistaPiscina : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake, which Unity runs before any Start, so other scripts can call encender or
    /// apagar from their own Start.
    /// </summary>
    SpriteRenderer pista;

    public int nPista;
    public int nNadadores;
    public bool vacante0;
    public bool vacante1;
    public bool vacante2;
    public GameObject nadador;
    public Color colorApagado;
    public Color colorEncendido;
    public bool comprada;

    private void Awake()
    {
        pista = GetComponent<SpriteRenderer>();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void encender()
    {
        pista.color = colorEncendido;
        comprada = true;
    }

    public void apagar()
    {
        // comprada stays as it was, so a dimmed lane still counts as bought.
        pista.color = colorApagado;
    }

    public void alojar()
    {
        pista.color = colorEncendido;
        GameControllerPiscina.gamePiscina.hayClienteDentro = false;
        colocarNadadorEnPista();
        if (Globals.soundSplash)
        {
            GameControllerHotel.game.snd.playSound("splash");
        }
    }

    /// <summary>
    /// Chooses a slot and instantiates the nadador prefab at that slot's position, taken from the
    /// controller array that matches nPista (lanes 0 to 4). It marks the slot as taken and tells
    /// the swimmer its lane and slot so the swimmer can free the slot later. Any other nPista
    /// spawns nothing and marks nothing.
    /// </summary>
    void colocarNadadorEnPista()
    {
        GameObject clienteDentro;
        // The returned index goes straight into the lane's position array, so that array needs an
        // entry for every slot this can return.
        int nTrampolin = buscarPosicionVacante();
        switch (nPista)
        {
            case 0:
                clienteDentro = Instantiate(nadador, GameControllerPiscina.gamePiscina.posicionesTrampolinPista0[nTrampolin].transform.position, nadador.transform.rotation) as GameObject;
                clienteDentro.GetComponent<Nadador>().nPista = nPista;
                switch (nTrampolin)
                {
                    case 0:
                        vacante0 = false;
                        break;
                    case 1:
                        vacante1 = false;
                        break;
                    case 2:
                        vacante2 = false;
                        break;
                }
                clienteDentro.GetComponent<Nadador>().posicionOcupada = nTrampolin;
                break;
            case 1:
                clienteDentro = Instantiate(nadador, GameControllerPiscina.gamePiscina.posicionesTrampolinPista1[nTrampolin].transform.position, nadador.transform.rotation) as GameObject;
                clienteDentro.GetComponent<Nadador>().nPista = nPista;
                switch (nTrampolin)
                {
                    case 0:
                        vacante0 = false;
                        break;
                    case 1:
                        vacante1 = false;
                        break;
                    case 2:
                        vacante2 = false;
                        break;
                }
                clienteDentro.GetComponent<Nadador>().posicionOcupada = nTrampolin;
                break;
            case 2:

                clienteDentro = Instantiate(nadador, GameControllerPiscina.gamePiscina.posicionesTrampolinPista2[nTrampolin].transform.position, nadador.transform.rotation) as GameObject;
                clienteDentro.GetComponent<Nadador>().nPista = nPista;
                switch (nTrampolin)
                {
                    case 0:
                        vacante0 = false;
                        break;
                    case 1:
                        vacante1 = false;
                        break;
                    case 2:
                        vacante2 = false;
                        break;
                }
                clienteDentro.GetComponent<Nadador>().posicionOcupada = nTrampolin;
                break;
            case 3:
                clienteDentro = Instantiate(nadador, GameControllerPiscina.gamePiscina.posicionesTrampolinPista3[nTrampolin].transform.position, nadador.transform.rotation) as GameObject;
                clienteDentro.GetComponent<Nadador>().nPista = nPista;
                switch (nTrampolin)
                {
                    case 0:
                        vacante0 = false;
                        break;
                    case 1:
                        vacante1 = false;
                        break;
                    case 2:
                        vacante2 = false;
                        break;
                }
                clienteDentro.GetComponent<Nadador>().posicionOcupada = nTrampolin;
                break;

            case 4:
                clienteDentro = Instantiate(nadador, GameControllerPiscina.gamePiscina.posicionesTrampolinPista4[nTrampolin].transform.position, nadador.transform.rotation) as GameObject;
                clienteDentro.GetComponent<Nadador>().nPista = nPista;
                switch (nTrampolin)
                {
                    case 0:
                        vacante0 = false;
                        break;
                    case 1:
                        vacante1 = false;
                        break;
                    case 2:
                        vacante2 = false;
                        break;
                }
                clienteDentro.GetComponent<Nadador>().posicionOcupada = nTrampolin;
                break;
        }
        
    }

    /// <summary>
    /// Prefers slot 0, then slot 1 if Globals.habilitadaPos1 is set, then slot 2 if
    /// Globals.habilitadaPos2 is set. Example: vacante0 false, vacante1 true with habilitadaPos1
    /// false, and vacante2 true with habilitadaPos2 true gives 2.
    /// </summary>
    int buscarPosicionVacante()
    {
        if (vacante0)
        {
            return 0;
        }
        else if (vacante1 && Globals.habilitadaPos1)
        {
            return 1;
        }
        else if (vacante2 && Globals.habilitadaPos2)
        {
            return 2;
        }
        // When no enabled slot is vacant, the result is also 0.
        return 0;
    }
}

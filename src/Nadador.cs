/*
 * Moves a spawned pool swimmer back and forth along its lane and removes it after a set number of
 * seconds. Start gets the shared GameControllerPiscina and runs two coroutines side by side: nadar
 * handles the motion and the swimmer count, and pasarTiempoDentro handles the stay. When the stay
 * ends, the swimmer reopens its lane slot, using the nPista and posicionOcupada values that
 * PistaPiscina sets right after Instantiate. It then destroys itself, which also stops nadar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Nadador : MonoBehaviour
{
    private GameControllerPiscina game;

    public float velocidad;
    public int tiempoNadando;
    public int nPista;
    public int posicionOcupada;

    // Start is called before the first frame update
    void Start()
    {
        game = GameControllerPiscina.gamePiscina;
        StartCoroutine("nadar");
        StartCoroutine("pasarTiempoDentro");
    }

    IEnumerator nadar()
    {
        Globals.nadadoresDentro++;
        // Only x changes below, so the swimmer keeps its spawn height. Flipping localScale.y at
        // each end mirrors the sprite for the return lap.
        Vector2 pos = transform.position;
        while (true)
        {
            while(transform.position.x < game.posFinal.position.x)
            {
                pos.x += velocidad * Time.deltaTime;
                transform.position = pos;
                yield return null;
            }
            transform.localScale = new Vector3(transform.localScale.x, -transform.localScale.y, transform.localScale.z);
            while (transform.position.x > game.posInicial.position.x)
            {
                pos.x -= velocidad * Time.deltaTime;
                transform.position = pos;
                yield return null;
            }
            transform.localScale = new Vector3(transform.localScale.x, -transform.localScale.y, transform.localScale.z);
        }
    }

    IEnumerator pasarTiempoDentro()
    {
        // Counts whole seconds from the current tiempoNadando. With tiempoClientePista 5 and a
        // start of 0, the slot is freed after about 5 seconds.
        while (tiempoNadando < Globals.tiempoClientePista)
        {
            yield return new WaitForSeconds(1);
            tiempoNadando++;
        }
        switch (posicionOcupada)
        {
            case 0:
                game.pistas[nPista].GetComponent<PistaPiscina>().vacante0 = true;
                break;
            case 1:
                game.pistas[nPista].GetComponent<PistaPiscina>().vacante1 = true;
                break;
            case 2:
                game.pistas[nPista].GetComponent<PistaPiscina>().vacante2 = true;
                break;
        }
        Globals.nadadoresDentro--;
        Destroy(gameObject);
    }
}

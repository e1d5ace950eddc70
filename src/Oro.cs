/*
 * Pays gold for each click on the mine once Globals.compradoOro is set. Each click adds
 * Globals.oroClick to the money and to the mine and click totals. It then spawns a floating "+ $"
 * text up to 1.5 units away from the object on x and y.
 */
using UnityEngine.UI;
using UnityEngine;

public class Oro : MonoBehaviour
{
    public GameObject textoPop;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnMouseDown()
    {
        if(Globals.compradoOro)
        {
            Globals.dinero += Globals.oroClick;
            Globals.dineroGanadoMina += Globals.oroClick;
            Globals.dineroGanadoClick += Globals.oroClick;
            popText();
        }
        
    }

    void popText()
    {

        Vector3 pos = new Vector3(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f), textoPop.transform.position.z);

        GameObject text = Instantiate(textoPop, pos, Quaternion.identity) as GameObject;

        text.GetComponent<TextoPop>().establecerTexto("+ $" + Utils.representarNumero(Globals.oroClick));
    }
}

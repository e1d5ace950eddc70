/*
 * Holds one queued sale: configurar stores amount and price and writes a label named by tipo 0 to
 * 3, and vender adds the price to Globals.dinero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSell : MonoBehaviour {
	public float cantidad;
	public float dinero; 
	public Text txt;

	public void configurar(float c, float d,int tipo){
		cantidad = c;
		dinero = d;
		txt.text = "Sell "+Utils.representarNumero(c);
		switch(tipo){
			case 0:
				txt.text += " Caps";
				break;
			case 1:
				txt.text += " Shirts";
				break;
			case 2:
				txt.text += " Trousers";
				break;
			case 3:
				txt.text +=" Socks";
				break;
		}
		txt.text += " for $"+Utils.representarNumero(d);
	}

	public void vender(){
		Globals.dinero+=dinero;
		// The entry removes itself; the caller lowers its own queue count.
		Destroy(gameObject);
	}
}

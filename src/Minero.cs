/*
 * Once activated, a miner earns Globals.oroMinero every Globals.intervaloMinero seconds without
 * end, plays the mining sound when soundMiners is on, and shows a floating "+ $" text at its
 * position.
 */
using UnityEngine;
using System.Collections;

public class Minero : MonoBehaviour {
	public GameObject textoPop;
	
	void Start () {
		
		
	}
	
	void Update () {		
	}

	public void activar(){
		// Each call starts a separate loop, so activating the same miner twice doubles its income.
		StartCoroutine ("picar");		
	}

	private IEnumerator picar() {
		while (true) {
			// The interval is read again before each wait, so upgrades take effect from the next
			// cycle.
			yield return new WaitForSeconds (Globals.intervaloMinero);
			if(Globals.soundMiners){
				GameControllerHotel.game.snd.playSound("mine");
			}

			Globals.dinero +=Globals.oroMinero;
			Globals.dineroGanadoMina+=Globals.oroMinero;
			popText();			
		}
	}

	//Mostrar texto de sumar dinero
	private void popText(){
		Vector3 posic = new Vector3(this.transform.position.x, this.transform.position.y, this.textoPop.transform.position.z );
		GameObject criatura = Instantiate(this.textoPop, posic,
			Quaternion.identity) as GameObject;
		criatura.GetComponent<TextoPop>().establecerTexto("+ $"+Utils.representarNumero(Globals.oroMinero));
	}

}

/*
 * A farm plot that moves through states 0 (not bought), 1 (bought), 2 (planted) and 3 (grown). A
 * click buys, plants or harvests depending on the state, and the crecer coroutine moves a planted
 * plot to grown after Globals.tiempoCrecimientoHuerta seconds. plantarHuerta and recogerHuerta
 * return the amount spent or earned, or 0 when the plot is not in the right state, so the results
 * can be summed. mostrarTextos turns off the floating text for each plot.
 */
using UnityEngine;
using System.Collections;

public class Huerta : MonoBehaviour {
	
	private GameControllerHuerta gameHuerta;
	/* Estado:
	 * 0: no comprada
	 * 1: comprada
	 * 2: plantada
	 * 3: crecida
	 * */
	public int estado=0;
	public Sprite spriteComprada;
	public Sprite spritePlantada;
	public Sprite spriteCrecida;
	public bool comprada=false;
	public Color colorApagado;
	public Color colorEncendido;
	
	/// <summary>
	/// Stored in Start, so the methods that spawn text need Start to have run first.
	/// </summary>
	void Start () {
		this.gameHuerta = GameControllerHuerta.game;
	}	

	/*Desactivar huerta (arranca con todas desactivadas) 
	 * 
	 * */
	public void desactivar(){
		// Resets the state to 0 without clearing comprada.
		this.estado=0;
		this.GetComponent<SpriteRenderer> ().sprite = this.spriteComprada;	
		this.GetComponent<SpriteRenderer> ().color = this.colorApagado;
	}
		
	//Comprar huerta
	public void comprar(){
		// Marks the plot as bought without charging money or adding to sectoresComprados.
		this.estado=1;
		this.comprada = true;
		this.GetComponent<SpriteRenderer> ().color = this.colorEncendido;
	}

	//Input TOUCH
	private void OnMouseDown(){
		// Clicks work only once the orchard is bought and the tutorial flag tut2 is set. A planted
		// plot (state 2) ignores clicks.
		if (Globals.compradaHuerta && GameControllerHotel.game.tuto.tut2) {
			switch (this.estado) {
			case 0:
			//Comprar Huerta
				comprarHuerta ();
				break;
			case 1:
				plantarHuerta (true);
				break;
			case 2:					
				break;
			case 3:
				recogerHuerta (true);
				break;				
		}
		}
	}


		
	/**************************/
	//FUNCIONES PÚBLICAS
	/***************************/
	private void comprarHuerta(){
		// The price grows by 1.07 each time, for example 110, then 117.7, then about 125.94.
		if(Globals.dinero >= Globals.precioComprarHuerta){
			this.estado = 1;
			this.comprada = true;
			Vector3 posic = new Vector3(this.transform.position.x, this.transform.position.y, this.gameHuerta.textoHuertaRecogida.transform.position.z );
			GameObject criatura = Instantiate(this.gameHuerta.textoHuertaRecogida, posic,
					                                  Quaternion.identity) as GameObject;

			criatura.GetComponent<TxtHuertaRecogida>().establecerTexto("- $" + Utils.representarNumero(Globals.precioComprarHuerta));
			
			Globals.sectoresComprados++;

			this.GetComponent<SpriteRenderer> ().color = this.colorEncendido;
			
			//restar precio y aumentar para la próxima
			Globals.dinero-=Globals.precioComprarHuerta;
			Globals.precioComprarHuerta*=Globals.MULT_COMPRAR_HUERTA;				
		}

	}
	
	//Plantar: Apretar con un clic para plantar y se pintan todas las pulsadas
	public float  plantarHuerta(bool mostrarTextos){
		
		// Plants only a bought, empty plot (state 1) when the planting price is affordable.
		if(Globals.dinero >= Globals.precioPlantarHuerta && this.estado == 1){
			if(mostrarTextos){
				Vector3 posic = new Vector3(this.transform.position.x, this.transform.position.y, this.gameHuerta.textoHuertaRecogida.transform.position.z );
				GameObject criatura = Instantiate(this.gameHuerta.textoHuertaRecogida, posic,
					Quaternion.identity) as GameObject;				
				criatura.GetComponent<TxtHuertaRecogida>().establecerTexto("- $" + Utils.representarNumero(Globals.precioPlantarHuerta));
			}
			
			this.estado = 2;
			this.GetComponent<SpriteRenderer> ().sprite = this.spritePlantada;
			Globals.dinero-= Globals.precioPlantarHuerta;
			StartCoroutine("crecer");
			// The planting price itself is not changed, so every plant costs the same.
			return Globals.precioPlantarHuerta;
			
		}
		return 0;
		
	}
	
	//Recolectar: recoger la planta crecida y sumar los beneficios
	public float  recogerHuerta(bool mostrarTextos){

		// Harvests only a grown plot (state 3).
		if(this.estado == 3){
			//Mostrar texto de sumar dinero
			if(mostrarTextos){				
				Vector3 posic = new Vector3(this.transform.position.x, this.transform.position.y, this.gameHuerta.textoHuertaRecogida.transform.position.z );
				GameObject criatura = Instantiate(this.gameHuerta.textoHuertaRecogida, posic,
					Quaternion.identity) as GameObject;
				
				criatura.GetComponent<TxtHuertaRecogida>().establecerTexto("+ $" + Utils.representarNumero(Globals.beneficiosHuerta));
			}
			
			Globals.dinero+= Globals.beneficiosHuerta;
			Globals.dineroGanadoHuerta+=Globals.beneficiosHuerta;
			//Cambiar sprite
			this.GetComponent<SpriteRenderer> ().sprite = this.spriteComprada;
			// Back to state 1, so the plot can be planted again.
			this.estado = 1;         
			return Globals.beneficiosHuerta;
			
		}
		return 0;
	}
	
	/**************************/
	private IEnumerator crecer() {
		// Counts whole seconds and reads the global on every pass, so changing
		// tiempoCrecimientoHuerta during growth changes the remaining time.
		int tiempo = 0;
		while (tiempo < Globals.tiempoCrecimientoHuerta){
			yield return new WaitForSeconds(1);
			tiempo++;
		}
		this.estado = 3;
		this.GetComponent<SpriteRenderer> ().sprite = this.spriteCrecida;
	}
}

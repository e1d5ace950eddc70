/*
 * A music studio room whose sprite colour shows whether it is lit. While cantando is set, it fills
 * a progress bar each frame, and when the bar is full it pays Globals.beneficiosDisco, counts a
 * sold disc and spawns a floating "+ $" text from GameControllerHuerta's prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class HabitacionGeneral : MonoBehaviour
{	
	private SpriteRenderer room;
	public Color colorApagado;
	public Color colorEncendido;
	public bool ocupada=false;
	public bool comprada = false;
	public GameControllerHuerta gameHuerta;
	private float progresoSala;
	public bool cantando = false;

	
	/// <summary>
	/// An object named "GameControllerHuerta" must exist when this Awake runs, because the money
	/// text prefab is taken from it.
	/// </summary>
	void Awake () {
		this.room = this.GetComponent<SpriteRenderer> ();

		this.gameHuerta = GameObject.Find("GameControllerHuerta").GetComponent<GameControllerHuerta>();
	}
	
	void Start () {
	}
	
	void Update () {
		if(this.cantando){
			actualizarProgresoSala ();
		}
	}
	
	//Cambiar de color a la sala de la habitación
	public void encender(){
		this.room.color = this.colorEncendido;
	}
	
	public void apagar(){
		this.room.color = this.colorApagado;
	}
	
	/// <summary>
	/// Sets both ocupada and comprada. GameControllerMusic treats comprada as the mark of a bought
	/// room.
	/// </summary>
	public void alojar(){
		this.room.color = this.colorEncendido;
		this.ocupada = true;
		this.comprada = true;
	}
	
	/// <summary>
	/// Does nothing while the object is inactive.
	/// </summary>
	public void desAlojar(){
		if(this.gameObject.activeSelf){
			this.room.color = this.colorApagado;
			this.ocupada = false;
		}
	}
	
	public void activarNota(){
		this.transform.FindChild ("nota").gameObject.SetActive (true);
	}
	
	public void actualizarProgresoSala(){
		// Grows by velocidadCantante/100 per second, so 0.25 gives 0.0025 per second, or about 400
		// seconds per disc. Any overshoot past 1 is lost by the reset to 0.
		this.progresoSala += (Globals.velocidadCantante / 100) * Time.deltaTime;
		//Cuando se llena el vinilo		
		if(this.progresoSala >= 1){
			//Mostrar texto de sumar dinero
			Vector3 posic = new Vector3(this.transform.position.x, this.transform.position.y, this.gameHuerta.textoHuertaRecogida.transform.position.z );
			GameObject criatura = Instantiate(this.gameHuerta.textoHuertaRecogida, posic,
				Quaternion.identity) as GameObject;
			
			criatura.GetComponent<TxtHuertaRecogida>().establecerTexto("+ $" + Utils.representarNumero(Globals.beneficiosDisco));
			
			this.progresoSala = 0;
			Globals.discosVendidos++;
			Globals.dinero+=Globals.beneficiosDisco;
			Globals.dineroGanadoEstudioMusical += Globals.beneficiosDisco;
			
			
		}
		
		//Establecer disco de progreso
		Vector3 vec3 = new Vector3(this.progresoSala,1,0);
		// The x scale follows progress from 0 up to just under 1.
		this.transform.FindChild ("progreso").transform.localScale = vec3;
	}
	
	
	
	
}

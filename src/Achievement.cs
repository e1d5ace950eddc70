/*
 * Shows the shared pop-up while the pointer is over this object, filled from the GameObject's
 * name, and hides it again when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Achievement : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {


	void Start () {
	}

	#region IPointerEnterHandler implementation

	public void OnPointerEnter (PointerEventData eventData)
	{
		GameControllerHotel.game.popUp.activarPopUp();
		GameControllerHotel.game.popUp.configurarPopUp(this.name);
	}

	#endregion

	#region IPointerExitHandler implementation
	public void OnPointerExit (PointerEventData eventData)
	{
		GameControllerHotel.game.popUp.desactivarPopUp();
	}
	#endregion
}

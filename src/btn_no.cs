using UnityEngine;

public class btn_no: MonoBehaviour
{
	public PopupAni popup;
	/// <summary>
	/// Slides the quit popup out when this object is clicked or tapped; it then hides itself and the backdrop.
	/// </summary>
	void OnMouseDown(){
		popup.AnimationOut ();
	}
}

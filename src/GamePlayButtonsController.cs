using UnityEngine;

/// <summary>
/// The race's gameplay buttons: the move, tilt and pause controls, each holding an IToggledGui.
/// </summary>
public class GamePlayButtonsController : MonoBehaviour {
	public GameObject[] controls;
	
	public void SetEnable(bool state){
		foreach(GameObject control in controls) {
			control.GetComponent<IToggledGui>().SetEnable(state);
		}
	}
}

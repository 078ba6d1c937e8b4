using UnityEngine;

public class GamePlayController : MonoBehaviour, IToggledGui {
	
	public GamePlayButtonsController gamePlayButtons;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// IToggledGui
	public void SetVisible(bool state){
		// redundant now
	}
	
	/// <summary>
	/// Always reports visible. Only SetEnable is passed on, to gamePlayButtons.
	/// </summary>
	public bool IsVisible(){
		return true;
		// redundant now
	}
	
	public void SetEnable(bool state){
		gamePlayButtons.SetEnable(state);
	}
}

using UnityEngine;

/// <summary>
/// The race's input axes. With useGUIasInput the on-screen buttons write them.
/// </summary>
public class GameInput : MonoBehaviour {
	public static GameInput instance;
	
	public bool useGUIasInput;
	public float ForwardBackward;
	public float RightLeft;
	
	void Awake () {
		instance = this;
		useGUIasInput = Database.useGUIInput;
	}
}

using UnityEngine;

/// <summary>
/// Places its object at screenRelativePosition from a screen corner: corner (0,0) is bottom left,
/// (1,1) top right.
/// </summary>
public class GuiScreenReposition : MonoBehaviour {
	public Vector3 screenRelativePosition;
	public Vector2 corner;
	
	public void Reposition () {
		transform.position = new Vector3(corner.x * Screen.width + screenRelativePosition.x,
			corner.y * Screen.height + screenRelativePosition.y, transform.position.z);
	}
}

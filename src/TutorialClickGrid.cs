/*
 * Sets the custom cursor to the configured type while hovered, and back to normal when the hover
 * ends or a click comes with the left button released.
 */
using UnityEngine;

public class TutorialClickGrid : MonoBehaviour {
	public CustomCursorType type = CustomCursorType.eNormal;

	public void OnHover(bool isOver) {
		if (isOver) {
			OnCursorOn();
		} else {
			OnCursorOff();
		}
	}
	
	public void OnCursorOn() {
		CustomCursor.Instance.Type = type;
	}
	
	public void OnCursorOff() {
		CustomCursor.Instance.Type = CustomCursorType.eNormal;
	}
	
	public void OnClick() {
		// GetMouseButtonUp is true only in the frame the left button is released.
		if(Input.GetMouseButtonUp(0)) {
			OnCursorOff();
		}
	}
}

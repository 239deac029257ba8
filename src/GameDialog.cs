using UnityEngine;

/// <summary>
/// What the in-game dialogs share: shown or hidden, and buttons on the 800 x 480 layout that raise
/// their event when tapped.
/// </summary>
public class GameDialog {
	
	public delegate void OnClickEvent();
	
	public bool isShown;
	
	public void Show() {
		isShown = true;
	}
	
	public void Hide() {
		isShown = false;
	}
	
	protected void Button(float x, float y, string text, OnClickEvent onClick) {
		if(GUI.Button(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(200), Utils.getY(60)), text) && onClick != null)
			onClick();
	}
	
	// A question with Yes and No under it.
	protected void Confirm(string question, OnClickEvent yes, OnClickEvent no) {
		GUI.Label(new Rect(Utils.getX(200), Utils.getY(150), Utils.getX(400), Utils.getY(60)), question);
		Button(180, 250, "Yes", yes);
		Button(420, 250, "No", no);
	}
}

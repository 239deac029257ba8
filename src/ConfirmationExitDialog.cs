/// <summary>
/// Draws the main-menu question; a tapped Yes or No raises its event.
/// </summary>
public class ConfirmationExitDialog : GameDialog {
	
	public event OnClickEvent Exit_Button_Yes_OnClick;
	public event OnClickEvent Exit_Button_No_OnClick;
	
	public void OnGUI() {
		Confirm("Go back to the main menu?", Exit_Button_Yes_OnClick, Exit_Button_No_OnClick);
	}
}

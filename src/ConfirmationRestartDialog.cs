/// <summary>
/// Draws the restart question each GUI pass; a tapped Yes or No raises its event.
/// </summary>
public class ConfirmationRestartDialog : GameDialog {
	
	public event OnClickEvent Restart_Button_Yes_OnClick;
	public event OnClickEvent Restart_Button_No_OnClick;
	
	public void OnGUI() {
		Confirm("Restart this level?", Restart_Button_Yes_OnClick, Restart_Button_No_OnClick);
	}
}

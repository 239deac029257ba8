/// <summary>
/// Resume, Restart and Main Menu, one under the other.
/// </summary>
public class GamePauseDialog : GameDialog {
	
	public event OnClickEvent Button_Resume_OnClick;
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	
	public void OnGUI() {
		Button(300, 120, "Resume", Button_Resume_OnClick);
		Button(300, 210, "Restart", Button_Restart_OnClick);
		Button(300, 300, "Main Menu", Button_MainMenu_OnClick);
	}
}

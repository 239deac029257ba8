/// <summary>
/// The game's own GUI pass; GamePlayScript draws the score and the dialogs itself.
/// </summary>
public class GameGUI {
	
	public void OnGUI() {
	}
}

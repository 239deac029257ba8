using UnityEngine;

/// <summary>
/// The game clock: Timer under the names that GamePlayScript calls.
/// </summary>
public class GameTimer : Timer {
	
	public void StartTime() {
		Start();
	}
	
	public void Pause() {
		pause();
	}
	
	public void Resume() {
		resume();
	}
}

/*
 * Measures elapsed time against Time.timeSinceLevelLoad, minus the total time spent paused.
 * Unity's Start call and reset both set the start mark to the current level time. pause and resume
 * add up paused_seconds, and Increment and Decrement shift the start mark. The elapsed getters and
 * Toggle recompute the shared seconds field while running; while paused they return the last value
 * computed.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	private bool isStarted;
	private bool isPaused;
	
	//use always double
	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;
	
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	
	private float timeDelay;
	
	public void reset() {
		isStarted = false;
		start_paused_seconds = 0; paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		isPaused = false;
		startTime = 0;
	}
	
	//use it on start
	public void Start() {
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	
	public void pause() {
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void resume() {
		isPaused = false;
		// Adds only this pause's length, for example pausing at 10.0 s and resuming at 13.5 s adds
		// 3.5 s.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	public void SetTimeDuration(float t) {
		timeDelay = t;
	}
	
	public void Increment(float t) {
		start += t;
		if(start > Time.timeSinceLevelLoad) {
			// Pushing start past the current time would make elapsed time negative, so the timer
			// restarts instead.
			reset();
		}
	}
	
	public void Decrement(float t) {
		start -= t; 
		if(start < 0) {
			reset();
		}
	}
	
	//use it on OnGUI
	public int GetElapsedTime() {
		if(!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		return (int)seconds;
	}
	
	//use it on OnGUI
	public float GetElapsedSeconds() {
		if(!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		return (float)seconds;
	}
	
	//use it inside OnGUI for look up changes many times
	public bool Toggle() {
		if(!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// Fires once per timeDelay of running time, for example with timeDelay 2 it is true at
			// elapsed 2.1, then not again until 4.1.
			if(seconds - startTime >= timeDelay) {
				startTime = seconds;
				return true;
			}
			return false;
			
		}
		return false;
	}
}

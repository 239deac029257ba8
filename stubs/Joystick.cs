// Stand-in for the on-screen stick: its position, from -1 to 1 on each axis, is set by the host as
// the player's thumb would move it.
using UnityEngine;

public class Joystick : MonoBehaviour {
	public Vector2 position;
}

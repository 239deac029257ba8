/// <summary>
/// Holds one static flag, stopsteer, shared process-wide and false until set.
/// </summary>
public class Rotation {
	public static bool stopsteer;
}

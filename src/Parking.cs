/// <summary>
/// Holds one static flag, stop, shared process-wide and false until set.
/// </summary>
public class Parking {
	public static bool stop;
}

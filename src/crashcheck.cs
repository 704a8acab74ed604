/// <summary>
/// Holds a single static flag, Levelfail, shared through the class.
/// </summary>
public class crashcheck
{
	public static bool Levelfail;
}

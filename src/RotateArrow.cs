/// <summary>
/// Holds a single static int, index, shared through the class.
/// </summary>
public class RotateArrow
{
	public static int index;
}

/// <summary>
/// Shared state of the sniper kit. AS_SniperManager sets Environment in Awake.
/// </summary>
public class AS_SniperKit
{
	public static AS_Environment Environment;
}

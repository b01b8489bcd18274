/// <summary>
/// A static state shared process-wide; it starts as Racing, the enum's zero value.
/// </summary>
public static class GameplayData
{
	public static Gameplay.State GameplayState;
}

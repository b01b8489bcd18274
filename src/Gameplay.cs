/// <summary>
/// Names the two gameplay states, Racing and Paused, that GameplayData holds.
/// </summary>
public class Gameplay
{
	public enum State { Racing, Paused }
}

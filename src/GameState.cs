/// <summary>
/// The values of GameMainUtil.GameState: 0 before the first step, then Playing or Pause.
/// </summary>
public static class GameState
{
	public const int Playing = 1, Pause = 2;
}

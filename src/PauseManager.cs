/// <summary>
/// Pause state shared by the HUD and weapon scripts. GameOver clears Pause for a new run and
/// DeadManager raises Cont_Init when the tank dies.
/// </summary>
public static class PauseManager {

	public static bool Pause;
	public static bool Cont_Init;
}

/// <summary>
/// The game's settings that carry across scenes.
/// </summary>
public static class StaticClass
{
	// The character picked, 1 to 3.
	public static int characterIndex=1;
	// The level played, 1 to 10.
	public static int levelIndex=1;
	// The music and volume sliders, 0 to 1.
	public static float music=1;
	public static float volume=1;
}

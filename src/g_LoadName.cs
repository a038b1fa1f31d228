/// <summary>
/// The scene that LoadingScene loads next. Static, so it outlives the scene load.
/// </summary>
public class g_LoadName {
	public static string _LoadName = "SwitchUIScene";
}

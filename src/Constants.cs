/// <summary>
/// Values the scripts share: the pause freeze, the scene names and keys of a restart, the main tag.
/// </summary>
public static class Constants {
	public const float FREEZE_TIME = 0.000000001f;
	public const string SCENE_TO_LOAD_PREF = "playerLevel";	// сцена, которую загрузит LOAD_SCENE
	public const string LOAD_SCENE = "Preview";
	public const string MENU_SCENE = "Menu";
	public const string MAIN_TAG = "MAIN";
}

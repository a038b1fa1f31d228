// Stands in for the Unity engine (headless): the KeyCode enum with Unity's values.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}
}

using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's game on one of its levels and looks at it as `show` does.
static class Play
{
	public static void Level(int level, int width = 960, int height = 640, string prefsFile = null)
	{
		Program.Start(width, height, prefsFile);
		Application.LoadLevel(level);
		Program.Do("wait 0.02");
	}

	public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

	public static bool Shown(string name) => Find(name).activeInHierarchy && Find(name).GetComponent<GUITexture>()?.enabled != false;
}

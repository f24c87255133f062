// The start: does the host's part, as the Unity player and the game's scenes would. It builds the
// three levels in build order from the real scripts, with blank placeholder art named after what it
// shows, runs frames and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Action = ButtonController.ButtonActions;

public static class Program
{
	static void Main(string[] args)
	{
		// Invariant culture makes float.TryParse read "5.9" with a dot, and makes the numbers that
		// show and PlayerPrefs write use one, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Exactly two arguments give the screen width and height, and int.Parse throws if either
		// is not a whole number. Any other count keeps the 960x640 design size.
		Start(args.Length == 2 ? int.Parse(args[0]) : 960, args.Length == 2 ? int.Parse(args[1]) : 640, "playerprefs.txt");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Start(int width, int height, string prefsFile)
	{
		// Build order is what LoadLevel(int) and loadedLevel index. Engine.Start loads index 0, so
		// Loading must come first, and LoadLevel by name matches these names ignoring case.
		Engine.levels = new() { ("Loading", Loading), ("Menu", Menu), ("Game", Game) };
		Engine.Start(width, height, prefsFile);
	}

	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		// move and click take pixels from the top-left and run one frame. Frame clears click
		// afterwards, so a click lasts only that frame.
		if (words.Length == 3 && (words[0] == "move" || words[0] == "click") && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
		{
			Engine.mouse = new Vector2(x, y);
			Engine.click = words[0] == "click";
			Engine.Frame();
		}
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out x))
		{
			// Runs S divided by step frames, so wait 0.02 with step 0.02 runs one frame. While
			// timeScale is 0, frames still run but scaled time, and with it Invoke timers, stands
			// still. Quitting ends the wait early.
			for (int i = 0; i < x / Engine.step && !Engine.quit; i++)
				Engine.Frame();
		}
		else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
		{
			Engine.key = key;
			Engine.Frame();
		}
		else if (line.Trim() == "show")
			Show();
		else
			Console.WriteLine("commands: wait S, key Escape, move X Y, click X Y, show");
	}

	static void Show()
	{
		Console.WriteLine($"level {Application.loadedLevel} {Application.loadedLevelName}, timeScale {Time.timeScale}, volume {AudioListener.volume}, sleepTimeout {Screen.sleepTimeout}");
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", Engine.prefs.Select(p => p.Key + "=" + p.Value)));
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			var texture = o.GetComponent<GUITexture>();
			var audio = o.GetComponent<AudioSource>();
			var image = o.GetComponent<Image>();
			Console.WriteLine(o.name
				+ (texture == null ? "" : texture.enabled ? $": {Pixels(Engine.ScreenRect(texture), true)} {texture.texture.name}" : ": hidden")
				+ (audio == null ? "" : $": audio {(audio.isPlaying ? "playing" : "stopped")}{(audio.mute ? " muted" : "")}")
				+ (image == null ? "" : $": fillAmount {image.fillAmount}"));
		}
		// drawn holds only what OnGUI drew in the last frame, because Frame clears it before the
		// OnGUI calls.
		Console.WriteLine("OnGUI drew: " + string.Join(", ", Engine.drawn.Select(d => d.what + " " + Pixels(d.rect, false))));
	}

	// x,y from the top-left, as click takes it, then width x height.
	static string Pixels(Rect r, bool fromBottom) => $"{r.x:0},{(fromBottom ? Screen.height - r.y - r.height : r.y):0} {r.width:0}x{r.height:0}";

	/// <summary>
	/// Placeholder art carries only a name, and that name is how show and the tests tell textures
	/// apart, for example Play and Play hover.
	/// </summary>
	static Texture Art(string name) => new Texture { name = name };

	static GameObject Child(string name, GameObject parent)
	{
		var o = new GameObject(name);
		// A null parent makes a root object. Otherwise activeInHierarchy follows the parent, so
		// hiding a panel hides every button under it.
		o.transform.parent = parent?.transform;
		return o;
	}

	// A button on the 960x640 design, from the bottom-left.
	static ButtonController Button(string name, GameObject parent, float x, float y, float width, float height, Action action, GameObject target, string message)
	{
		var button = Child(name, parent).AddComponent<ButtonController>();
		// This finds a GUITexture only if AddComponent added one for a RequireComponent on
		// ButtonController. Without one, GetComponent returns null and this line throws.
		button.GetComponent<GUITexture>().texture = Art(name);
		button.hoverTexture = Art(name + " hover");
		// The rect is on the 960x640 design, from the bottom-left. At 960x640 the Pause button
		// lands at 860,540 on screen, and the tests show a wider screen shifting it right.
		button.scale = new Rect(x, y, width, height);
		button.action = action;
		button.ClassReference = target;
		button.SceneNameOrURL = message;
		button.doAdditionalWork = true;
		return button;
	}

	static void Loading()
	{
		new GameObject("PluginTest").AddComponent<PluginTest>().loadingBar = new GameObject("LoadingBar").AddComponent<Image>();
	}

	static void Menu()
	{
		var o = new GameObject("MainMenu");
		o.AddComponent<AudioSource>();
		var main = o.AddComponent<mainmenu>();
		main.menuPanel = new GameObject("MenuPanel");
		main.quitPanel = new GameObject("QuitPanel");
		// With hover images on, Play shows its hover art under the mouse. In the tests More, left
		// without them, grows from 200 to 220 pixels wide around its anchor instead.
		Button("Play", main.menuPanel, 380, 300, 200, 80, Action.CallFuntion, o, "LoadScene").SetUseHoverImage(true);
		Button("More", main.menuPanel, 140, 160, 200, 80, Action.CallFuntion, o, "moreftn");
		Button("Share", main.menuPanel, 620, 160, 200, 80, Action.CallFuntion, o, "shareftn");
		// SoundOn and SoundOff share one spot and one message, and only one is kept active, so a
		// click there lands on whichever shows.
		main.soundbtnon = Button("SoundOn", main.menuPanel, 40, 520, 80, 80, Action.CallFuntion, o, "soundftn").gameObject;
		main.soundbtnoff = Button("SoundOff", main.menuPanel, 40, 520, 80, 80, Action.CallFuntion, o, "soundftn").gameObject;
		main.soundbtnoff.SetActive(false);
		Button("Yes", main.quitPanel, 240, 40, 200, 80, Action.CallFuntion, o, "yesquit");
		Button("No", main.quitPanel, 520, 40, 200, 80, Action.CallFuntion, o, "noquit");

		o = new GameObject("Menu");
		o.AddComponent<AudioSource>();
		// global:: is needed because this class's own Menu method hides the Menu script type.
		var menu = o.AddComponent<global::Menu>();
		menu.Menudialoguebox = new GameObject("MenuDialog");
		menu.quitdialoguebox = new GameObject("QuitDialog");
		menu.musicon = Button("MusicOn", menu.Menudialoguebox, 840, 520, 80, 80, Action.CallFuntion, o, "soundoffdia").gameObject;
		menu.musicoff = Button("MusicOff", menu.Menudialoguebox, 840, 520, 80, 80, Action.CallFuntion, o, "soundondia").gameObject;
		menu.musicoff.SetActive(false);
	}

	static void Game()
	{
		var o = new GameObject("Game");
		// The style names are only labels: GUI.Button records "button " plus the style name, which
		// is how show and the tests spot, for example, button Resume.
		var skin = new GUISkin { customStyles = new[] { "", "GameUI Restart", "GameUI Menu", "GameUI Resume", "", "Resume", "Restart", "Menu" }.Select(n => new GUIStyle { name = n }).ToArray() };
		var gui = o.AddComponent<SimpleGUI>();
		gui.skin = skin;
		gui.pauseBgTex = Art("SimpleGUI pause background");
		gui.boat1 = new GameObject("Boat1");
		gui.boat2 = new GameObject("Boat2");
		var ui = o.AddComponent<GameUI>();
		ui.skin = skin;
		ui.pauseBgTexture = Art("GameUI pause background");
		var control = o.AddComponent<controller>();
		control.gamepaused = new GameObject("PausedPanel");
		control.gamepaused.SetActive(false);
		gui.pausebtn = Button("Pause", null, 860, 540, 80, 80, Action.PauseGame, o, "gamepausedcall").gameObject;
		Button("Resume", control.gamepaused, 440, 100, 80, 80, Action.ResumeGame, o, "resumegame");
	}
}

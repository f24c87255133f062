/*
 * Runs a pause menu drawn with immediate-mode GUI. Escape in Update toggles the static IsPause
 * flag unless pausefocused is set, which mutes audio and stops time. While paused, OnGUI draws a
 * background with resume, restart and menu buttons. Start resets the static flags, restores normal
 * time and volume from the SoundOn preference, and picks the active boat. Each button switches to
 * its larger rect while the mouse is over its smaller one.
 */
using UnityEngine;

public class SimpleGUI:MonoBehaviour
{
	public GUISkin skin;

	public Texture pauseBgTex;

	Rect smallrestartRect;
	Rect bigrestartRect;

	Rect smallresumeRect;
	Rect bigresumeRect;

	Rect smallmenuRect;
	Rect bigmenuRect;

	Rect restartRect;
    Rect resumeRect;
    Rect menuRect;

	public GameObject boat1;
	public GameObject boat2;

	bool isShowAd = false;

	public GameObject environment;

	public GameObject pausePanel;

	public static SimpleGUI selfinstance;

	public static bool pausefocused = false;
	public GameObject pausebtn;

	public static bool gameadbool = false;
	private bool mygameplayAd = true;
	

	void Start()
	{
		boat1.SetActive(true);
		selfinstance = this;
		pausefocused = false;
		gameadbool = false;
		mygameplayAd = true;
		// Button heights keep a 240 by 80 aspect: on a 1280-pixel-wide screen, the small rect is
		// 256 by about 85.3 and the big one is 307.2 by 102.4, shifted up and left by one percent
		// of the screen.
		smallrestartRect = new Rect(Screen.width * 0.1f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.width * 0.2f * 80f / 240f);
		bigrestartRect = new Rect(Screen.width * 0.09f, Screen.height * 0.44f, Screen.width * 0.24f, Screen.width * 0.24f * 80f / 240f);

		smallresumeRect = new Rect(Screen.width * 0.7f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.width * 0.2f * 80f / 240f);
		bigresumeRect = new Rect(Screen.width * 0.69f, Screen.height * 0.44f, Screen.width * 0.24f, Screen.width * 0.24f * 80f / 240f);

		smallmenuRect = new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.width * 0.2f * 80f / 240f);
		bigmenuRect = new Rect(Screen.width * 0.39f , Screen.height * 0.44f, Screen.width * 0.24f, Screen.width * 0.24f * 80f / 240f);

        IsPause = false;

        AudioListener.volume = 1;
        Time.timeScale = 1f;

        // A missing SoundOn key matches neither branch and leaves the volume at 1.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            AudioListener.volume = 1;
        }

        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0;
        }

        // DualMode is written as True just before it is read, so the first branch runs: boat1 is
        // active and boat2 is off.
        PlayerPrefs.SetString("DualMode", "True");
        PlayerPrefs.Save();
        if (PlayerPrefs.GetString("DualMode") == "True")
        {
            boat1.SetActive(true);
            boat2.SetActive(false);
        }

        else if (PlayerPrefs.GetString("DualMode") == "False")
        {
            boat1.SetActive(false);
            boat2.SetActive(true);
        }

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		isShowAd = false;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{			
			if(pausefocused == false)
			{
				// While pausefocused is set, Escape neither toggles the pause nor changes time or
				// sound.
				IsPause = !IsPause;
			}
			if (IsPause && pausefocused == false)
			{
				AudioListener.volume = 0;
				Time.timeScale = 0f;
			}
			else if (!IsPause && pausefocused == false)
			{
				pausebtn.SetActive(true);
				Time.timeScale = 1f;
				// Sound comes back only when SoundOn is True; otherwise the volume stays at the 0
				// set on pausing.
				if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    AudioListener.volume = 1;
                }
			}
		}
	}

	/// <summary>
	/// Static, so it keeps its value across scene loads; Start sets it back to false.
	/// </summary>
	public static bool IsPause = false;
	
    void OnGUI()
    {
        GUI.skin = skin;

		restartRect = smallrestartRect;
		// Hover is tested only against the small rect, in GUI coordinates with the origin at the
		// top left.
		if (smallrestartRect.Contains(Event.current.mousePosition))
		{
			restartRect = bigrestartRect;
		}

		resumeRect = smallresumeRect;
		if (smallresumeRect.Contains(Event.current.mousePosition))
		{
			resumeRect = bigresumeRect;
		}

		menuRect = smallmenuRect;
		if (smallmenuRect.Contains(Event.current.mousePosition))
		{
			menuRect = bigmenuRect;
		}

		if (IsPause && pausefocused == false)
		{			
			pausebtn.SetActive(false);
			// Time is forced to 0 on every GUI event while paused; the skin needs at least eight
			// custom styles for indices 5 to 7.
			Time.timeScale = 0f;
			GUI.DrawTexture(new Rect(Screen.width * 0.025f, Screen.height * 0.1f, Screen.width * 0.95f, Screen.height * 0.75f), pauseBgTex);
            //Resume
            if (GUI.Button(resumeRect, string.Empty, skin.customStyles[5]))
            {
                IsPause = false;
                if(PlayerPrefs.GetString("SoundOn") == "True")
                {
                    AudioListener.volume = 1;
                }
                Time.timeScale = 1f;
				pausebtn.SetActive(true);
			}

            //Restart
			if (GUI.Button(restartRect, string.Empty, skin.customStyles[6]))
            {
				// Time.timeScale and the audio volume are global, so they are restored before the
				// current scene reloads.
				Load();
                IsPause = false;
                Time.timeScale = 1f;
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    AudioListener.volume = 1;
                }
                Application.LoadLevel(Application.loadedLevelName);                
            }

			if (GUI.Button(menuRect, string.Empty, skin.customStyles[7]))
			{
				Load();
				IsPause = false;
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
			}
		}
	}

	private void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}

/*
 * Drives the main menu: Start normalizes the SoundOn preference to "True" or "False", starts or
 * stops the menu music to match, and sets DualMode to "True". Each frame, Update toggles a quit
 * flag on Escape, shows either the quit panel or the menu panel, and sets listener volume from
 * SoundOn. The public methods are button handlers for loading the next scene, toggling sound,
 * sharing, opening a store page and quitting.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{
		public static bool isMainMenu = true;
		public static bool adshow = true;


	
		public Texture texQuit;
		public Texture title;
		public Texture splashBg;
		public Texture VRglasses;
		public Texture Bg;
		public Texture helpBg;

		public static bool isQuit;
		bool isBgshow;
		bool showTex;
		Rect smallyesRect ;
		Rect bigyesRect;
		Rect smallnoRect ;
		Rect bignoRect;
		public int loadLevel;
		float myTimer;
		Rect yesRect;
		Rect noRect;
		bool istry = true;

		public GUISkin skin;

		public GameObject soundbtnoff;
		public GameObject soundbtnon;

		public GameObject quitPanel;
		public GameObject menuPanel;

		void Awake ()
		{
		 
		}
 
		// Use this for initialization
		void Start ()
		{
				 

				showTex = false;
		
		 
		isBgshow = false;
		 
		
		
				// Button heights keep a 240:80 ratio to their width, so on a 1200-pixel-wide
				// screen a small button is 240 by 80.
				smallyesRect = new Rect (Screen.width * 0.28f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.2f * 80 / 240);
				bigyesRect = new Rect (Screen.width * 0.275f, Screen.height * 0.55f - 0.05f, Screen.width * 0.22f, Screen.width * 0.22f * 80 / 240);
				smallnoRect = new Rect (Screen.width * 0.54f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.2f * 80 / 240);
				bignoRect = new Rect (Screen.width * 0.54f, Screen.height * 0.545f, Screen.width * 0.22f, Screen.width * 0.22f * 80 / 240);
				
				Time.timeScale = 1.0f;
				loadLevel = Application.loadedLevel;
				istry = true;
				
				 
				isMainMenu = true;
				isQuit = false;	
				
				myTimer = 2.0f;
				// Any value other than "False", including a missing key, is saved as "True".
				if (PlayerPrefs.GetString ("SoundOn") == "False") {
						 
						PlayerPrefs.SetString ("SoundOn", "False");
						PlayerPrefs.Save ();
						 
				} else {
						 
						PlayerPrefs.SetString ("SoundOn", "True");
						PlayerPrefs.Save ();
				}
		
		
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
						GetComponent<AudioSource> ().Play ();
		
				}
				if (PlayerPrefs.GetString ("SoundOn") == "False") {
						GetComponent<AudioSource> ().Stop ();
				}
		
				PlayerPrefs.SetString ("DualMode", "True");
				PlayerPrefs.Save ();
	
				
		 
		}

		// Update is called once per frame
		void Update ()
		{
			
				// The timer starts at 2.0 and drops below 1.5 after half a second. From then on,
				// reset1 runs every frame until its first scheduled reset, half a second later,
				// puts the timer back to 2.0, so the cycle repeats about once a second.
				myTimer -= Time.deltaTime;
				if (myTimer < 1.5f) {
						Invoke ("reset1", 0);
				}
		
 
		
		
				if (Input.GetKeyDown (KeyCode.Escape)) {
						isQuit = !isQuit;
				}
		
				if (isQuit == false) {
						Time.timeScale = 1.0f;
						AudioListener.volume = 1f;
						GetComponent<AudioSource> ().mute = false;
						menuPanel.SetActive (true);
				
						quitPanel.SetActive (false);
			
				} else if (isQuit == true) {
				
			
						quitPanel.SetActive (true);
						menuPanel.SetActive (false);
				}
		
		
		
				// This runs after the panel branch, so SoundOn overrides the volume of 1 set
				// there.
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
			 
						AudioListener.volume = 1f;
			 
				} else if (PlayerPrefs.GetString ("SoundOn") == "False") {
			 
						AudioListener.volume = 0f;
			 
				}
		}
 
 
 
		void reset ()
		{
				istry = true;
				myTimer = 2.0f;	
		}
		
		void reset1 ()
		{
				istry = false;
				Invoke ("reset", 0.5f);
		}
 

		public void LoadScene ()
		{
				// Loads the scene after the current one in build order.
				Application.LoadLevel (Application.loadedLevel + 1);
		}
		public void moreftn ()
		{
				Application.OpenURL ("https://store.example/apps/dev?id=1000000000000000000");
		}
		public void shareftn ()
		{

				SocialNetworks.ShareURL ("VR Crazy Boat Adventure:", "https://store.example/apps/developer?id=com.example.vr.crazy.boat"); 
			
		}

		public void soundftn ()
		{

				// Turning sound off only changes the preference and the buttons; Update then sets
				// listener volume to zero on the next frame.
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
			 
						PlayerPrefs.SetString ("SoundOn", "False");
						PlayerPrefs.Save ();
						soundbtnoff.SetActive (true);
						soundbtnon.SetActive (false);

				} else {
			 
						PlayerPrefs.SetString ("SoundOn", "True");
						PlayerPrefs.Save ();
						GetComponent<AudioSource> ().Play ();
						soundbtnoff.SetActive (false);
						soundbtnon.SetActive (true);
				}

 
		}
		public void yesquit ()
		{
				 
			Application.Quit ();
		}
		
		public void noquit ()
		{
				// Clearing the flag lets the next Update swap the quit panel back to the menu
				// panel.
				isQuit = false;
				Time.timeScale = 1.0f;
				GetComponent<AudioSource> ().mute = false;
		}
	
		void Load ()
		{
				Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator ();

		}
 

		 
}

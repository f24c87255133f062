/*
 * Pauses and resumes play when Escape is pressed: pausing mutes the audio listener, freezes time
 * and shows the gamepaused object, while resuming restores volume from the SoundOn preference,
 * restarts time and hides the object.
 */
using UnityEngine;

public class controller : MonoBehaviour
{
		public static bool IsPause;
		bool  isShowAd;
		public GameObject gamepaused;

		void Start ()
		{
				IsPause = false;
				 
				isShowAd = false;
				Time.timeScale = 1.0f;
		
			 
		}

		void Update ()
		{  
				if (Input.GetKeyDown (KeyCode.Escape)) {
						IsPause = !IsPause;
						if (IsPause) {
								 gamepausedcall ();
						} else {
								resumegame ();
				
						
								Time.timeScale = 1.0f;

						}
				}
		}
		
		void gamepausedcall ()
		{
				 
				AudioListener.volume = 0f;
			 
				IsPause = true;
				Time.timeScale = 0f;
				gamepaused.SetActive (true);
				 
				
		}
		
		void resumegame ()
		{
				IsPause = false;
			   
			
			
				// Only a stored "False" keeps sound muted; a missing key restores full volume.
				if (PlayerPrefs.GetString ("SoundOn") == "False") { 
						AudioListener.volume = 0;
				} else {
						 
						AudioListener.volume = 1f;
				}
		
				Time.timeScale = 1.0f;

				gamepaused.SetActive (false);
		}
}

/*
 * Handles in-game pausing. Pressing Escape toggles the static isPause flag, which freezes time and
 * mutes audio, and while paused OnGUI draws a pause panel with three image buttons. Resuming, by
 * Escape or by the resume button, turns the volume back up only when the SoundOn preference reads
 * "True".
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUI : MonoBehaviour {
    public GUISkin skin;

    /// <summary>
    /// Static, so it keeps its value across scene loads; Start clears it each time this scene
    /// begins.
    /// </summary>
    public static bool isPause;
    public Texture pauseBgTexture;
    public Texture texpause;
    private bool isShowAd;
    void Start()
    {
        isPause = false;
        isShowAd = false;
        // Restores normal speed, since an earlier scene may have been left with timeScale at 0.
        Time.timeScale = 1;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            isPause = !isPause;

            if(isPause)
            {
                // A timeScale of 0 halts time-scaled updates and physics, but Update and OnGUI
                // keep running, so Escape and the pause buttons still respond.
                Time.timeScale = 0;
                AudioListener.volume = 0;
                isShowAd = true;
                if(isShowAd)
                {
                    isShowAd = false;
                }
            }
            else
            {
                Time.timeScale = 1;
                // Volume comes back only if sound is on; otherwise it stays at the 0 set when
                // pausing.
                if(PlayerPrefs.GetString("SoundOn")=="True")
                AudioListener.volume = 1;
            }
        }
    }

    void OnGUI()
    {
        GUI.skin = skin;

        if(isPause)
        {
            GUI.DrawTexture(new Rect(Screen.width * .15f, Screen.height * .15f, Screen.width * .7f, Screen.height * .7f), pauseBgTexture);
            // Button height is the width times 80/240, a third of the width, keeping a 240:80
            // ratio. At 1200 px wide each button is 180 by 60.
            if (GUI.Button(new Rect(Screen.width * .23f, Screen.height * .48f, Screen.width * .15f, Screen.width * .15f * 80 / 240), "", skin.customStyles[1]))
            {
                Application.LoadLevel(2);
            }
            if (GUI.Button(new Rect(Screen.width * .64f, Screen.height * .48f, Screen.width * .15f, Screen.width * .15f * 80 / 240), "", skin.customStyles[3]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                    AudioListener.volume = 1;
                isPause = false;
                Time.timeScale = 1;
            }
            if (GUI.Button(new Rect(Screen.width * .44f, Screen.height * .48f, Screen.width * .15f, Screen.width * .15f * 80 / 240), "", skin.customStyles[2]))
            {
                // Time is unfrozen before loading so the next scene does not start paused.
                Time.timeScale = 1;
                Application.LoadLevel(1);
            }
        }
    }
   
     

}

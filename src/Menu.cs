/*
 * Runs the main menu. Escape toggles between the menu panel and a quit panel, and time is frozen
 * while the quit panel shows. Update applies the SoundOn preference to the global volume every
 * frame. Start normalizes that preference. The sound-on and sound-off handlers swap the icons,
 * save the setting and start or stop this object's AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
    public GameObject Menudialoguebox;
    public GameObject quitdialoguebox;
    public bool IsQuit;
    public  GameObject musicon;
    public  GameObject musicoff;
    void Start()
    {
        IsQuit = false;
        Time.timeScale = 1;
        Menudialoguebox.SetActive(true);
        quitdialoguebox.SetActive(false);
        // GetString returns an empty string for a missing key, so on first launch the else branch
        // runs and sound defaults to on; any value other than "False" becomes "True".
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            IsQuit = !IsQuit;

            if (IsQuit)
            {
                Time.timeScale = 0;
                quitdialogue();

            }
            else
            {
                Menudialogue();
                Time.timeScale = 1;
            }
        }
        // The preference is read again every frame, so a change saved by the sound handlers takes
        // effect on the next frame.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            AudioListener.volume = 1;
        }
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0;
        }

    }
    void  quitdialogue()
    {
        quitdialoguebox.SetActive(true);
        Menudialoguebox.SetActive(false);
    }

    void Menudialogue()
    {
        quitdialoguebox.SetActive(false);
        Menudialoguebox.SetActive(true);
    }
    void soundondia()
    {
        musicon.SetActive(true);
        musicoff.SetActive(false);
        // The choice is stored twice: as an int under "sound", and as the "SoundOn" string that
        // this class and GameUI read.
        PlayerPrefs.SetInt("sound", 1);
        PlayerPrefs.SetString("SoundOn", "True");
        PlayerPrefs.Save();
        // Needs an AudioSource on the same GameObject.
        GetComponent<AudioSource>().Play();
    }
    void soundoffdia()
    {
        musicon.SetActive(false);
        musicoff.SetActive(true);  
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetString("SoundOn", "False");
        PlayerPrefs.Save();
        GetComponent<AudioSource>().Stop();
    }
}

/*
 * Shows a loading screen. Awake waits six seconds, then starts loading the "menu" scene
 * asynchronously, and Update copies the load progress into the bar's fill amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PluginTest : MonoBehaviour
{

    public Image loadingBar;
    AsyncOperation async;
    string levelName = null;

    public static bool adshow=true;


    void Awake()
    {
        Time.timeScale = 1;
        levelName = "menu";
        // Invoke finds the method by its name string, so renaming LoadMenueScene would break this
        // call.
        Invoke("LoadMenueScene", 6.0f);
    }

    /// <summary>
    /// async is null until the load starts, so the bar is left untouched during the first six
    /// seconds.
    /// </summary>
    void Update()
    {
        //loading bar
        if (async != null)
            loadingBar.fillAmount = async.progress;
    }
    void LoadMenueScene()
    {
         StartCoroutine(LoadALevel(levelName));
    }
    IEnumerator LoadALevel(string levelName)
    {
        async = Application.LoadLevelAsync(levelName);
        yield return async;
    }
    bool showingBanner = false; 
}

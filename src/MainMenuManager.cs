/*
 * Runs the main menu: it keeps music and sound on/off choices in PlayerPrefs, applies them to the
 * toggles and background track on Awake, and dispatches UI button clicks by name. It also drives a
 * loading slider, and when the slider is full it loads the "GunStore" scene. The Loading flag and
 * the slider value are shared state. Start sets Loading; a Play click runs LoadingFun, then
 * LoadingDelayEM, then EnumLoadingDelay, and each of those steps starts the next coroutine until
 * the slider reaches its maximum.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    public GameObject SettingPanel;
    public GameObject LoadingPanel;
    public GameObject GiftBtn;
    public Toggle MusicTgl, SoundTgl;
    public AudioSource MainBgSound;
    public AudioSource BtnClickSound;
    public Slider LoadingSlider;
    public bool Loading;

    // Use this for initialization
    void Awake()
    {
        // GetInt returns 0 for a missing key, so on first launch both sound and music default to
        // on. The marker is set so these defaults are written only once.
        if (PlayerPrefs.GetInt("first_time") == 0)
        {
            PlayerPrefs.SetInt("sound",1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("first_time", 1);
        }
        CheckSoundToggle();
        CheckMusicToggle();
        // A stored 1 turns the toggle on and starts the background track; any other value turns
        // the toggle off and stops the track.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            MusicTgl.isOn = true;
            MainBgSound.Play();
        }
        else
        {
            MusicTgl.isOn = false;
            MainBgSound.Stop();
        }
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            SoundTgl.isOn = true;
        }
        else
        {
            SoundTgl.isOn = false;
        }
    }
    /// <summary>
    /// Sets the toggle from the stored preference only when the current scene's build index is 0.
    /// </summary>
    void CheckMusicToggle()
    {
        if (PlayerPrefs.GetInt("music") == 1)
        {
            if (Application.loadedLevel == 0)
            {
                MusicTgl.isOn = true;
            }
        }
        else
        {
            if (Application.loadedLevel == 0)
            {
                MusicTgl.isOn = false;
            }
        }
    }
    void CheckSoundToggle()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            if (Application.loadedLevel == 0)
            {
                SoundTgl.isOn = true;
            }
        }
        else
        {
            if (Application.loadedLevel == 0)
            {
                SoundTgl.isOn = false;
            }
        }
    }
    /// <summary>
    /// Called by the toggle. It stores the toggle state as 1 or 0 and pauses the background track
    /// when turned off.
    /// </summary>
    public void ToggleMusic()
    {
        if (MusicTgl.isOn)
        {
            PlayerPrefs.SetInt("music", 1);
            MainBgSound.Play();
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
            MainBgSound.Pause();
        }
    }
    /// <summary>
    /// Turning sound on also plays the click sound as feedback.
    /// </summary>
    public void ToggleSound()
    {
        if (SoundTgl.isOn)
        {
            PlayerPrefs.SetInt("sound", 1);
            BtnClickSound.Play();
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            BtnClickSound.Pause();
        }
    }
	// Use this for initialization
	void Start () {
        // A time scale of 1 makes deltaTime and WaitForSeconds run at normal speed.
        Time.timeScale = 1;
        Loading = true;
	}

    // Update is called once per frame
    void Update()
    {
        // Adds frame time every frame, so at time scale 1 the slider gains about 1 per second.
        LoadingSlider.value += Time.deltaTime;

    }
    /// <summary>
    /// Every known name plays the click when the sound preference is 1. GiftBtn does nothing else,
    /// and an unknown name does nothing.
    /// </summary>
    public void ButtonClick_Event(string name)
    {
        if (name == "Play")
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                BtnClickSound.Play();
            }
            LoadingFun();
        }
        else if (name == "RateUS")
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                BtnClickSound.Play();
            }
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.exampledev.zombiekiller3D");
        }
        else if (name == "MoreGames")
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                BtnClickSound.Play();
            }
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Exampledev");
        }
        else if (name == "Setting")
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                BtnClickSound.Play();
            }
            SettingPanel.SetActive(true);
        }
        else if (name == "Close")
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                BtnClickSound.Play();
            }
            SettingPanel.SetActive(false);
        }
        else if (name == "GiftBtn" )
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                BtnClickSound.Play();
            }
            
        }
    }
    /// <summary>
    /// Does nothing unless Loading is true. Start sets it, and it is cleared after the scene load
    /// is requested.
    /// </summary>
    public void LoadingFun()
    {
        if (Loading)
        {
            LoadingPanel.SetActive(true);
            LoadingDelayEM();
        }
        
    }
    public void LoadingDelayEM()
    {
        StartCoroutine(EnumLoadingDelay());
    }
    /// <summary>
    /// Runs one step and then starts a fresh coroutine through LoadingDelayEM instead of looping in
    /// place.
    /// </summary>
    public IEnumerator EnumLoadingDelay()
    {
        if (Loading)
        {
            if (LoadingSlider.value < LoadingSlider.maxValue)
            {
                // Random.Range with ints excludes the upper bound, so rand is 1, 2 or 3. For
                // example, with rand 2 and a slider value of 2.03, the step waits an extra second.
                int rand = Random.Range(1, 4);
                yield return new WaitForSeconds(0.01f);
                LoadingSlider.value += Time.deltaTime;
                Debug.Log("loading active");
                if (LoadingSlider.value >= rand && LoadingSlider.value <= (rand + 0.05f))
                {
                    yield return new WaitForSeconds(1);
                }
                LoadingDelayEM();
            }
            // Once the value reaches maxValue, the scene load is requested and Loading is cleared,
            // so any later step skips this block.
            if (LoadingSlider.value >= LoadingSlider.maxValue && !Application.isLoadingLevel && Loading)
            {
                Application.LoadLevel("GunStore");
                Loading = false;
            }
        }
    }
}

/*
 * A scene-selection menu that shows one scene panel at a time and lets the player pick a mode and
 * start loading. CurrentScene indexes SceneArray, SceneLockArray and SceneUnLockArray together and
 * is persisted under "SceneNumber". Start and the Next and Prev buttons run the same show-or-hide
 * pass, which chooses the lock overlay or the mode buttons from "SceneLock_"+index. The chosen
 * mode is stored under "SMode_"+index, and two text helpers build the objective line from that key
 * and from "Levels"+index. Play starts a chain of coroutines that fills LoadingSlider and then
 * loads a level once, guarded by Loading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SceneManager : MonoBehaviour
{
    /// <summary>
    /// One panel per scene. SceneLockArray and SceneUnLockArray are read at the same index, so each
    /// needs at least as many entries as this array.
    /// </summary>
    public GameObject[] SceneArray;
    public GameObject[] SceneLockArray;
    public GameObject[] SceneUnLockArray;
    public GameObject NextButton;
    public GameObject PreviousButton;
    public GameObject LevelsBtn;
    public GameObject ClearAreaBtn;
    public GameObject EndlessBtn;
    public GameObject ObjectivePanel;
    public GameObject LevelSlider1;
    public GameObject PlayButton;
    public GameObject LoadingPanel;
    public GameObject ObjectiveLevelText;
    public AudioSource BtnClickSound;
    public AudioSource BgSound;
    public Slider Level_Slider1;
    public Slider Level_Slider_LevelsBtn;
    public Slider LoadingSlider;
    public Text ObjectiveText;
    public Text ModeNameText;
    public Text LevelNumberText;
    public Text SceneNameText;
    /// <summary>
    /// Scratch holder for the objective sentence. When no branch in a text helper matches, it keeps
    /// its previous value, and that older sentence is shown again.
    /// </summary>
    public string StngObjective;
    /// <summary>
    /// Mirrors the PlayerPrefs key "SceneNumber". Start, Next, Prev and the mode branches reread or
    /// rewrite it, so the field and the key agree after each button press.
    /// </summary>
    public int CurrentScene;
    /// <summary>
    /// Refreshed every frame from "Levels"+CurrentScene, but only while CurrentScene is 0 or 1. For
    /// other scenes it keeps whatever value it last had.
    /// </summary>
    public int CurrentLevel;
    public int lockNum;
    /// <summary>
    /// Gate for the loading sequence. Start sets it to true, and it is cleared right after
    /// IsLevelLoad runs so the load cannot fire twice.
    /// </summary>
    public bool Loading;
   
  void Start()
  {
   // Starts the ad coroutine first. It polls once per frame without blocking the rest of Start.
   StartCoroutine(ShowAdWhenReady ());
   // Resets time scale to 1. The loading coroutine uses WaitForSeconds, which follows scaled time
   // and would never finish if a previous scene had left timeScale at 0.
   Time.timeScale = 1;

   // The pref must be exactly 1. A missing key reads as 0, so music stays off until it is enabled
   // elsewhere.
   if(PlayerPrefs.GetInt ("music") == 1)
   {
     BgSound.Play ();
   }
   Loading=true;
   // Scenes 0 and 1 are written as unlocked every time this menu opens, whatever value was stored
   // before.
   PlayerPrefs.SetInt("SceneLock_"+0,1);
   PlayerPrefs.SetInt("SceneLock_"+1,1);

   // A missing key returns 0, so a first launch starts on the first scene.
   CurrentScene = PlayerPrefs.GetInt("SceneNumber");
   SceneArray[CurrentScene].SetActive(true);

   ModeNameText.text="Mission Mode";
   // CurrentLevel still holds its serialized value here. For scenes 0 and 1, Update overwrites it
   // on the next frame.
   LevelNumberText.text=CurrentLevel.ToString();
   ObjectivesTextMode1();
   ObjectiveLevelText.SetActive(true);

   // SceneName runs before the loop and disables the Play button. It stays disabled until one of
   // the Mode buttons is pressed.
   SceneName();
   // Activates only the panel at CurrentScene and hides every other one. For the current panel, a
   // stored lock value of 1 shows the objective panel and mode buttons. Any other value, including
   // a missing key, shows the lock overlay and hides all three mode buttons.
   for(int i=0;i<=SceneArray.Length-1;i++)
   {
    if(i==CurrentScene)
    {
     SceneArray[i].SetActive(true);
     if(PlayerPrefs.GetInt("SceneLock_"+CurrentScene)==1)
     {
      ObjectivePanel.SetActive(true);
      SceneLockArray[CurrentScene].SetActive(false);
      ModesBtn();
      SceneUnLockArray[CurrentScene].SetActive(true);
     }
     else
     {
      ObjectivePanel.SetActive(false);
      
      LevelsBtn.SetActive(false);
      ClearAreaBtn.SetActive(false);
      EndlessBtn.SetActive(false);
      
      SceneLockArray[CurrentScene].SetActive(true);
      SceneUnLockArray[CurrentScene].SetActive(false);
     }
    }
    else
    {
     SceneArray[i].SetActive(false);
    }
   }
   
  }

  void Update()
  {
    // Both branches do the same thing. Example: with "Levels1" set to 5, both sliders show 5 and
    // the label reads "5". For scenes above 1, the label is still rewritten from the old
    // CurrentLevel.
    if(CurrentScene==0)
    {
     Level_Slider1.value=PlayerPrefs.GetInt("Levels"+CurrentScene);
     Level_Slider_LevelsBtn.value=PlayerPrefs.GetInt("Levels"+CurrentScene);
     CurrentLevel=PlayerPrefs.GetInt("Levels"+CurrentScene);
    }
    else if(CurrentScene==1)
    {
     Level_Slider1.value=PlayerPrefs.GetInt("Levels"+CurrentScene);
     Level_Slider_LevelsBtn.value=PlayerPrefs.GetInt("Levels"+CurrentScene);
     CurrentLevel=PlayerPrefs.GetInt("Levels"+CurrentScene);
    }
    LevelNumberText.text=CurrentLevel.ToString();
  }

    /// <summary>
    /// Waits one frame at a time until an ad is ready, shows it once, and then the coroutine ends.
    /// </summary>
    IEnumerator ShowAdWhenReady()
  {
    while (!Advertisement.IsReady())
     yield return null;
    Advertisement.Show();
  }

  /// <summary>
  /// Handles UI buttons by matching the exact, case-sensitive name string. Whatever branch runs,
  /// and even for an unknown name, the code at the end recomputes the Next and Previous button
  /// visibility from CurrentScene.
  /// </summary>
  public void Btn_ClickEvents(string name)
  {
     if(name == "Mode1")
     {
       if (PlayerPrefs.GetInt("sound") == 1)
       {
  	     BtnClickSound.Play ();
       }
      // Rereads the saved scene number before storing the mode. Next and Prev write both the field
      // and the key, so the two match here.
      CurrentScene = PlayerPrefs.GetInt("SceneNumber");
      // Stores mode 1 for this scene. ObjectivesTextOtherModes and the fallbacks in
      // ObjectivesTextMode1 read this key back.
      PlayerPrefs.SetInt("SMode_"+CurrentScene,1);
      LevelsBtn.SetActive(true);
      ClearAreaBtn.SetActive(false);
      EndlessBtn.SetActive(false);
      LevelSlider1.SetActive(false);
      ObjectiveLevelText.SetActive(true);
      ModeNameText.text="Mission Mode";
      // Play becomes interactable only here and in the other two mode branches, because SceneName
      // disables it whenever the scene is shown.
      PlayButton.GetComponent<Button>().interactable = true;
      ObjectiveText.enabled=true;
      ObjectivesTextMode1();
     }
     else if(name == "Mode2")
     {
     	if (PlayerPrefs.GetInt("sound") == 1)
         {
  	     BtnClickSound.Play ();
         }
      CurrentScene = PlayerPrefs.GetInt("SceneNumber");
      // Mode 2 shows the Endless button and the level slider and hides the level-number objective
      // text. The objective then comes from the "SMode_" value just saved.
      PlayerPrefs.SetInt("SMode_"+CurrentScene,2);
      LevelsBtn.SetActive(false);
      LevelSlider1.SetActive(true);
      ClearAreaBtn.SetActive(false);
      EndlessBtn.SetActive(true);
      ObjectiveLevelText.SetActive(false);
      ModeNameText.text="EndLess Mode";
      PlayButton.GetComponent<Button>().interactable = true;
      ObjectiveText.enabled=true;
      ObjectivesTextOtherModes();
     }
      else if(name == "Mode3")
     {
     	if (PlayerPrefs.GetInt("sound") == 1)
         {
  	     BtnClickSound.Play ();
         }
      CurrentScene = PlayerPrefs.GetInt("SceneNumber");
      // Mode 3 mirrors mode 2, but shows the Clear Area button instead of the Endless one.
      PlayerPrefs.SetInt("SMode_"+CurrentScene,3);
      LevelsBtn.SetActive(false);
      ClearAreaBtn.SetActive(true);
      LevelSlider1.SetActive(true);
      EndlessBtn.SetActive(false);
      ObjectiveLevelText.SetActive(false);
      ModeNameText.text="   Clear Area";
      PlayButton.GetComponent<Button>().interactable = true;
      ObjectiveText.enabled=true;
      ObjectivesTextOtherModes();
     }
     else if(name == "Play")
     {
       if (PlayerPrefs.GetInt("sound") == 1)
       {
  	     BtnClickSound.Play ();
       }
       // LoadingFun does nothing once Loading is false, so repeated Play presses after the load
       // has been triggered are ignored.
       LoadingFun();
     }
     else if(name == "Back")
     {
       if (PlayerPrefs.GetInt("sound") == 1)
       {
  	     BtnClickSound.Play ();
       }
       // Leaves for the scene named "MainMenu" through the older name-based Application.LoadLevel
       // call.
       Application.LoadLevel("MainMenu");
     }
     else if(name == "Next")
     {
      // At the last index the scene does not move. The label, objective and mode text below are
      // still reset, and Play is disabled again.
      if(CurrentScene<SceneArray.Length-1)
      {
       CurrentScene++;
       // Persists the new index right away, so the Mode buttons and the next visit to this menu
       // read the same scene.
       PlayerPrefs.SetInt("SceneNumber",CurrentScene);
       for(int i=0;i<=SceneArray.Length-1;i++)
       {
        if(i==CurrentScene)
        {
         SceneArray[i].SetActive(true);
         if(PlayerPrefs.GetInt("SceneLock_"+CurrentScene)==1)
         {
          ObjectivePanel.SetActive(true);
          SceneLockArray[CurrentScene].SetActive(false);
          ModesBtn();
          SceneUnLockArray[CurrentScene].SetActive(true);
         }
         else
         {
          ObjectivePanel.SetActive(false);
          
          SceneLockArray[CurrentScene].SetActive(true);
          LevelsBtn.SetActive(false);
          ClearAreaBtn.SetActive(false);
          EndlessBtn.SetActive(false);
          
          SceneUnLockArray[CurrentScene].SetActive(false);
         }
        }
        else
        {
         SceneArray[i].SetActive(false);
        }
       }
      }
        if (PlayerPrefs.GetInt("sound") == 1)
        {
  	     BtnClickSound.Play (); 
        }
       // SceneName disables Play again after any move, so a mode must be picked again for the
       // newly shown scene. The stored "SMode_" value is left untouched.
       SceneName();
       ObjectivesTextMode1();
       ObjectiveLevelText.SetActive(true);
       ModeNameText.text="Mission Mode";
     }
     else if(name == "Prev")
     {
       if (PlayerPrefs.GetInt("sound") == 1)
       {
  	     BtnClickSound.Play (); 
       }
      // Bounded at 0, so pressing Prev on the first scene only refreshes the texts.
      if(CurrentScene>0)
      {
       CurrentScene--;
       PlayerPrefs.SetInt("SceneNumber",CurrentScene);
       for(int i=0;i<=SceneArray.Length-1;i++)
       {
        if(i==CurrentScene)
        {
         SceneArray[i].SetActive(true);
         if(PlayerPrefs.GetInt("SceneLock_"+CurrentScene)==1)
         {
          ObjectivePanel.SetActive(true);
          SceneLockArray[CurrentScene].SetActive(false);
          ModesBtn();
          SceneUnLockArray[CurrentScene].SetActive(true);
         }
         else
         {
          ObjectivePanel.SetActive(false);
          SceneLockArray[CurrentScene].SetActive(true);
          
          LevelsBtn.SetActive(false);
          ClearAreaBtn.SetActive(false);
          EndlessBtn.SetActive(false);
          
          SceneUnLockArray[CurrentScene].SetActive(false);
         }
        }
        else
        {
         SceneArray[i].SetActive(false);
        }
       }
      }
       SceneName();
       ObjectivesTextMode1();
       ObjectiveLevelText.SetActive(true);
       ModeNameText.text="Mission Mode";
     }
     
     // Next is hidden only at the last index of SceneArray, and Previous only at index 0.
     if(CurrentScene==SceneArray.Length-1)
     {
     	NextButton.SetActive(false);
     }
     else
     {
     	NextButton.SetActive(true);
     }
     
     if(CurrentScene==0)
     {
     	PreviousButton.SetActive(false);
     }
     else
     {
     	PreviousButton.SetActive(true);
     }
  }
  
  /// <summary>
  /// For scenes 0 to 3, shows only the Levels button and hides the slider and the other two mode
  /// buttons. Any other index leaves them as they are.
  /// </summary>
  void ModesBtn()
  {
   if(CurrentScene==0)
   {
      LevelSlider1.SetActive(false);
      LevelsBtn.SetActive(true);
      ClearAreaBtn.SetActive(false);
      EndlessBtn.SetActive(false);
   }
   else if(CurrentScene==1)
   {
    LevelsBtn.SetActive(true);
    LevelSlider1.SetActive(false);
    ClearAreaBtn.SetActive(false);
    EndlessBtn.SetActive(false);
   }
   else if(CurrentScene==2)
   {
   LevelsBtn.SetActive(true);
   LevelSlider1.SetActive(false);
   ClearAreaBtn.SetActive(false);
   EndlessBtn.SetActive(false);
   }
   else if(CurrentScene==3)
   {
   LevelsBtn.SetActive(true);
   LevelSlider1.SetActive(false);
   ClearAreaBtn.SetActive(false);
   EndlessBtn.SetActive(false);
   // When reached through Btn_ClickEvents, the visibility check after the dispatch sets NextButton
   // again. This hide therefore lasts only when ModesBtn is called from Start.
   NextButton.SetActive(false);
   }
  }
  
  /// <summary>
  /// Sets the scene label and disables Play for indices 0 to 3. Other indices keep the previous
  /// label and Play state.
  /// </summary>
  void SceneName()
  {
  	if(CurrentScene==0)
  	{
  		SceneNameText.text="Snow Death";
  		// Index 0 has no earlier scene, so Previous is hidden here as well as in the check at the
  		// end of Btn_ClickEvents.
  		PreviousButton.SetActive(false);
		PlayButton.GetComponent<Button>().interactable = false;
  	}
  	else if(CurrentScene==1)
  	{
  		SceneNameText.text=" Dungeons";
  		PlayButton.GetComponent<Button>().interactable = false;
  	}
  	else if(CurrentScene==2)
  	{
  		SceneNameText.text=" Industrial";
  		PlayButton.GetComponent<Button>().interactable = false;
  	}
  	else if(CurrentScene==3)
  	{
  		SceneNameText.text="     Urban";
  		PlayButton.GetComponent<Button>().interactable = false;
  	}
  }
   
  /// <summary>
  /// Shows the loading panel and starts the first link of the coroutine chain, but only while
  /// Loading is still true.
  /// </summary>
  public void LoadingFun()
  {
   if(Loading)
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
  /// Each run waits 0.01 s, adds one frame's deltaTime to the slider and then starts a fresh copy
  /// of itself, so the fill proceeds as a chain of coroutines rather than a loop. Example: at 60
  /// fps each step adds about 0.0167. With rand 2, a value of 2.01 falls inside [2, 2.05] and adds
  /// a one-second pause. That pause can only occur when maxValue exceeds rand.
  /// </summary>
  public IEnumerator EnumLoadingDelay()
  {
   if(Loading)
   {
    if(LoadingSlider.value<LoadingSlider.maxValue)
    {
     // The integer overload excludes the upper bound, so rand is 1, 2 or 3, drawn again on every
     // link of the chain.
     int rand = Random.Range(1,4);
     yield return new WaitForSeconds(0.01f);
     LoadingSlider.value += Time.deltaTime;
     if(LoadingSlider.value>=rand && LoadingSlider.value <=rand+0.05f)
     {
      yield return new WaitForSeconds(1);
     }
     LoadingDelayEM ();
    }

    // Slider.value is clamped to maxValue, so the fill ends exactly at maxValue. The copy started
    // just above then skips the fill, passes this check and clears Loading. After that, the outer
    // copy's check fails, so IsLevelLoad runs once.
    if(LoadingSlider.value >= LoadingSlider.maxValue && !Application.isLoadingLevel && Loading)
    {
      IsLevelLoad();
     Loading=false;
    }
   }
  }

   /// <summary>
   /// Only indices 0 and 1 map to a scene name here; any other index starts no load.
   /// </summary>
   public void IsLevelLoad()
   {
     if(CurrentScene==0)
     { 
      Application.LoadLevel("BaseCamp 1");
     }
     else if(CurrentScene==1)
     {
      Application.LoadLevel("Castle");
     }
   }
   
  /// <summary>
  /// Chooses the sentence from the stored "SMode_" value for scenes 0 to 3. Mode values other than
  /// 2 or 3, such as 1 or a missing key, keep the previous StngObjective, which is then written to
  /// ObjectiveText anyway.
  /// </summary>
  public void ObjectivesTextOtherModes()
  {
  	if(CurrentScene==0)
  	{
      if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==2)
  	  {
       StngObjective = "Kill maximum waves of Zombies and Beat Your HighScore";
  	  }
  	  else if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==3)
  	  {
       StngObjective = "Zombies have forcefully occupied a City, Your Mission is to take city back from Zombies, Now Go and Complete Your Mission";
  	  }
  	}
  	
  	else if(CurrentScene==1)
  	{
      if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==2)
  	  {
       StngObjective = "Kill maximum waves of Zombies and Beat Your HighScore";
  	  }
  	  else if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==3)
  	  {
       StngObjective = "Zombies have forcefully occupied a City, Your Mission is to take city back from Enimies, Now Go and Complete Your Mission";
  	  }
  	}
  	else if(CurrentScene==2)
  	{
      if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==2)
  	  {
       StngObjective = "Kill maximum waves of Zombies and Beat Your HighScore";
  	  }
  	  else if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==3)
  	  {
       StngObjective = "Zombies forcefully occupied a City, Your Mission is to take city back from Zombies, Now Go and Complete Your Mission";
  	  }
  	}
  	else if(CurrentScene==3)
  	{
  	  if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==2)
  	  {
       StngObjective = "Kill maximum waves of Zombies and Beat Your HighScore";
  	  }
  	  else if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==3)
  	  {
       StngObjective = "Zombies forcefully occupied a City, Your Mission is to take city back from Zombies, Now Go and Complete Your Mission";
  	  }
  	}
    ObjectiveText.text=StngObjective;
  }
  
  /// <summary>
  /// Builds the Mission Mode objective from "Levels"+CurrentScene. Levels 0 to 7 share one
  /// sentence, levels 8, 9 and 10 count down 3, 2 and 1 missions to the next unlock, and levels 11
  /// to 14 get their own lines. Example: "Levels0" equal to 9 gives "Complete 2 more missions to
  /// unlock next Scene". The four blocks are separate if statements, but CurrentScene does not
  /// change inside the method, so at most one of them runs.
  /// </summary>
  public void ObjectivesTextMode1()
  {
   
   if(CurrentScene==0)
   {
    if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==0)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==1)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==2)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==3)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==4)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==5)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==6)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==7)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==8)
    {
     StngObjective = "Complete 3 more missions to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==9)
    {
     StngObjective = "Complete 2 more missions to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==10)
    {
     StngObjective = "You Are 1 step behind to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==11)
    {
     StngObjective = "Missions are getting Hard Now, Be carefull !!";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==12)
    {
     StngObjective = "You need to move & kill Zombies Fast Now";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==13)
    {
     StngObjective = "Congratulations !! You cleared all missions brilliantly, Now you are 1 step behind to final stage, Good Luck !! ";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==14)
    {
     StngObjective = "Final STage ...!!  ";
    }
    // Written even when the level is above 14, in which case the previously held sentence is
    // shown.
    ObjectiveText.text=StngObjective;
   }
   
   if(CurrentScene==1)
   {
    if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==0)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==1)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==2)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==3)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==4)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==5)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==6)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==7)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==8)
    {
     StngObjective = "Complete 3 more missions to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==9)
    {
     StngObjective = "Complete 2 more missions to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==10)
    {
     StngObjective = "You Are 1 step behind to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==11)
    {
     StngObjective = "Missions are getting Hard Now, Be carefull !!";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==12)
    {
     StngObjective = "You need to move & kill enimies Fast Now";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==13)
    {
     StngObjective = "Congratulations !! You cleared all missions brilliantly, Now you are 1 step behind to final stage, Good Luck !! ";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==14)
    {
     StngObjective = "Final STage ...!!  ";
    }
    else if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==2)
  	 {
      StngObjective = "Kill maximum waves of Enimies and Beat Your HighScore";
  	 }
  	  else if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==3)
  	 {
      StngObjective = "Zombies forcefully occupied a City, Your Mission is to take city back from Enimies, Now Go and Complete Your Mission";
  	 }
    ObjectiveText.text=StngObjective;
   }
   
   if(CurrentScene==2)
   {
    if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==0)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==1)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==2)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==3)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==4)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==5)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==6)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==7)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==8)
    {
     StngObjective = "Complete 3 more missions to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==9)
    {
     StngObjective = "Complete 2 more missions to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==10)
    {
     StngObjective = "You Are 1 step behind to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==11)
    {
     StngObjective = "Missions are getting Hard Now, Be carefull !!";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==12)
    {
     StngObjective = "You need to move & kill Zombies Fast Now";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==13)
    {
     StngObjective = "Congratulations !! You cleared all missions brilliantly, Now you are 1 step behind to final stage, Good Luck !! ";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==14)
    {
     StngObjective = "Final STage ...!!  ";
    }
    else if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==2)
  	 {
      StngObjective = "Kill maximum waves of Zombies and Beat Your HighScore";
  	 }
  	  else if(PlayerPrefs.GetInt("SMode_"+CurrentScene)==3)
  	 {
      StngObjective = "Zombies have occupied a City, Your Mission is to take city back from Enimies, Now Go and Complete Your Mission";
  	 }
    ObjectiveText.text=StngObjective;
   }
   
   if(CurrentScene==3)
   {
    if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==0)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==1)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==2)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==3)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==4)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==5)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==6)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==7)
    {
     StngObjective = "Kill Zombies in given Time To Complete Mission";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==8)
    {
     StngObjective = "Complete 3 more missions to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==9)
    {
     StngObjective = "Complete 2 more missions to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==10)
    {
     StngObjective = "You Are 1 step behind to unlock next Scene";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==11)
    {
     StngObjective = "Missions are getting Hard Now, Be carefull !!";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==12)
    {
     StngObjective = "You need to move & kill Zombies Fast Now";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==13)
    {
     StngObjective = "Congratulations !! You cleared all missions brilliantly, Now you are 1 step behind to final stage, Good Luck !! ";
    }
    else if(PlayerPrefs.GetInt ("Levels"+CurrentScene)==14)
    {
     StngObjective = "Final STage ...!!  ";
    }
    
    // Scene 3 has no mode fallback, so a level outside 0 to 14 leaves the earlier sentence in
    // place.
    ObjectiveText.text=StngObjective;
   }
  }
}

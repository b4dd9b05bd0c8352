/*
 * Drives a gun shop screen: a selected index picks the one gun shown and fills four stat sliders
 * from parallel arrays. The "BuyGun_<index>" and "EquipeGun" PlayerPrefs keys then decide which of
 * the buy, equip or equipped buttons is visible. UI buttons call BtnController with a command
 * string. Buying is two steps: "Buy" checks cash against gunPrice, sets confirmation and opens a
 * confirm panel, and YNButton then spends the cash or closes the panel. A finished rewarded ad
 * adds cash through HandleShowResult, and cash, ownership and the equipped index all persist in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GunStore_manage : MonoBehaviour {

	/// <summary>
	/// gunSwipe, the four stat arrays, arr_GunPrice and arr_gunPriceImages are all read with the
	/// same index, so each needs at least gunSwipe.Length entries.
	/// </summary>
	public GameObject[] gunSwipe;
	public GameObject buy_button, equipe_button, equiped_button, NECMessage, ConfirmBuy, GunLockImage;
	/// <summary>
	/// Index of the gun on show; Start uses its inspector value, and Next and Previous keep it
	/// within 0 to gunSwipe.Length - 1.
	/// </summary>
	public int arrayIndexer;
	public Slider Sl_Power, Sl_MagzineSize, Sl_FireRate, Sl_Stability;
	public float[] arr_power;
	public float[] arr_magzine_size;
	public float[] arr_fire_rate;
	public float[] arr_stability;

	public Text[] arr_GunPrice;
	public GameObject[] arr_gunPriceImages;
	public GameObject next_button, prev_button;

	public Text totalCashText;
	/// <summary>
	/// Price of the gun on show, parsed from its price Text only when navigating onto a gun that is
	/// not owned; "Buy" compares against it and "Yes" subtracts it.
	/// </summary>
	public int gunPrice;
	/// <summary>
	/// Set only by "Buy": true when saved cash covered gunPrice, so "Yes" spends cash only after a
	/// passing check.
	/// </summary>
	public bool confirmation;
	public Text confirmationText;
	public AudioSource BtnClickSound,GunSwipeSound;
	public string zoneId = "rewardedVideo";
	public int rewardQty = 250;
	// Use this for initialization
	void Start () {
		confirmation = false;
		totalCashText.text = PlayerPrefs.GetInt("Cash").ToString();

		// Marks guns 0 and 1 as owned on every start, so they never offer the buy button.
		PlayerPrefs.SetInt("BuyGun_0", 1);
		PlayerPrefs.SetInt("BuyGun_1", 1);


		//gunImagesSwipe
		for(int i=0; i<=gunSwipe.Length-1;i++)
		{
			if(i==arrayIndexer)
			{
				gunSwipe[i].SetActive(true);
				Sl_Power.value = arr_power[arrayIndexer];
				Sl_MagzineSize.value = arr_magzine_size[arrayIndexer];
				Sl_FireRate.value = arr_fire_rate[arrayIndexer];
				Sl_Stability.value = arr_stability[arrayIndexer];
			}
			else
			{
				gunSwipe[i].SetActive(false);
			}
		}
		// For a gun that is not owned, Start only shows the lock image and leaves the buy button
		// and price objects as they were set in the scene.
		if(PlayerPrefs.GetInt("BuyGun_"+arrayIndexer)==1)
		{
			GunLockImage.SetActive(false);
			if(PlayerPrefs.GetInt("EquipeGun")==arrayIndexer)
			{
				buy_button.SetActive(false);
				equipe_button.SetActive(false);
				equiped_button.SetActive(true);
			}
			else
			{
				buy_button.SetActive(false);
				equipe_button.SetActive(true);
				equiped_button.SetActive(false);
			}
		}
		else
		{
			GunLockImage.SetActive(true);
		}
		if(arrayIndexer==gunSwipe.Length-1)
		{
			next_button.SetActive(false);
		}
		else
		{
			next_button.SetActive(true);
		}

		if(arrayIndexer==0)
		{
			prev_button.SetActive(false);
		}
		else
		{
			prev_button.SetActive(true);
		}
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The name is tested against every command string in turn; any name then ends with the
	/// Next/Previous visibility refresh below.
	/// </summary>
	public void BtnController(string name)
	{
		
		if(name=="Next")
		{
			BtnGunSwipeControl();
			// At the last gun, Next still plays the swipe sound but changes nothing.
			if(arrayIndexer<gunSwipe.Length-1)
			{
				arrayIndexer++;
				Sl_Power.value = arr_power[arrayIndexer];
				Sl_MagzineSize.value = arr_magzine_size[arrayIndexer];
				Sl_FireRate.value = arr_fire_rate[arrayIndexer];
				Sl_Stability.value = arr_stability[arrayIndexer];	
				//gunImagesSwipe
				for(int i=0; i<=gunSwipe.Length-1;i++)
				{
					if(i==arrayIndexer)
					{
						gunSwipe[i].SetActive(true);
			
						if(PlayerPrefs.GetInt("BuyGun_"+arrayIndexer)==1)
						{
							arr_GunPrice[i].enabled = false;
							arr_gunPriceImages[i].SetActive(false);
							GunLockImage.SetActive(false);
							if(PlayerPrefs.GetInt("EquipeGun")==arrayIndexer)
							{
								buy_button.SetActive(false);
								equipe_button.SetActive(false);
								equiped_button.SetActive(true);
							}
							else
							{
								buy_button.SetActive(false);
								equipe_button.SetActive(true);
								equiped_button.SetActive(false);
							}
						}
						else
						{
							// int.Parse throws FormatException if the price Text is not a plain
							// integer, for example "$500".
							gunPrice = int.Parse(arr_GunPrice[i].text);
							arr_GunPrice[i].enabled = true;
							arr_gunPriceImages[i].SetActive(true);
							buy_button.SetActive(true);
							GunLockImage.SetActive(true);
							equipe_button.SetActive(false);
							equiped_button.SetActive(false);
						}
					}
					else
					{
						gunSwipe[i].SetActive(false);
					}
				}
			}
		}
		if(name=="Previous")
		{
			BtnGunSwipeControl();
			// At the first gun, Previous still plays the swipe sound but changes nothing.
			if(arrayIndexer>0)
			{
				arrayIndexer--;
				Sl_Power.value = arr_power[arrayIndexer];
				Sl_MagzineSize.value = arr_magzine_size[arrayIndexer];
				Sl_FireRate.value = arr_fire_rate[arrayIndexer];
				Sl_Stability.value = arr_stability[arrayIndexer];		
				//gunImagesSwipe
				for(int i=0; i<=gunSwipe.Length-1;i++)
				{
					if(i==arrayIndexer)
					{
						gunSwipe[i].SetActive(true);
						if(PlayerPrefs.GetInt("BuyGun_"+arrayIndexer)==1)
						{
							arr_GunPrice[i].enabled = false;
							arr_gunPriceImages[i].SetActive(false);
							GunLockImage.SetActive(false);
							if(PlayerPrefs.GetInt("EquipeGun")==arrayIndexer)
							{
								buy_button.SetActive(false);
								equipe_button.SetActive(false);
								equiped_button.SetActive(true);
							}
							else
							{
								buy_button.SetActive(false);
								equipe_button.SetActive(true);
								equiped_button.SetActive(false);
							}
						}
						else
						{
							gunPrice = int.Parse(arr_GunPrice[arrayIndexer].text);
							arr_GunPrice[i].enabled = true;
							arr_gunPriceImages[i].SetActive(true);
							buy_button.SetActive(true);
							GunLockImage.SetActive(true);
							equipe_button.SetActive(false);
							equiped_button.SetActive(false);
						}
						
					}
					else
					{
						gunSwipe[i].SetActive(false);
					}
				}
			}
		}

		if(name=="Buy")
		{
			BtnSoundControl();
			
			// The two checks are exclusive: with cash 400 and gunPrice 500 the first fails and the
			// second shows the not-enough-cash message.
			if(PlayerPrefs.GetInt("Cash")>=gunPrice)
			{
				confirmationText.text = " $ "+gunPrice;
				ConfirmBuy.SetActive(true);
				confirmation = true;
			}
			if(PlayerPrefs.GetInt("Cash")<gunPrice)
			{
				NECMessage.SetActive(true);
				confirmation = false;
			}
			
		}
		if(name=="Equipe")
		{
			AdsController.instance.showAdmobInter();
			BtnSoundControl();
			// EquipeGun and CurrentGun are written only when the shown gun is owned.
			if(PlayerPrefs.GetInt("BuyGun_"+arrayIndexer)==1)
			{
				PlayerPrefs.SetInt("EquipeGun",arrayIndexer);
				PlayerPrefs.SetInt("CurrentGun",arrayIndexer);
			}

			buy_button.SetActive(false);
			equipe_button.SetActive(false);
			equiped_button.SetActive(true);
		}
		if(name=="Back")
		{
			BtnSoundControl();
			Application.LoadLevel("MainMenu");
		}

		if(name=="Start")
		{
			Application.LoadLevel("SceneSelection");
			BtnSoundControl();
		}

		if(name=="EarnCash")
		{
			ShowRewardedAd();
		}



		// Hides Next at the last gun and Previous at the first, so a one-gun list shows neither.
		if(arrayIndexer==gunSwipe.Length-1)
		{
			next_button.SetActive(false);
		}
		else
		{
			next_button.SetActive(true);
		}

		if(arrayIndexer==0)
		{
			prev_button.SetActive(false);
		}
		else
		{
			prev_button.SetActive(true);
		}
	}

	public void OKButton()
	{
		BtnSoundControl();
		NECMessage.SetActive(false);
	}

	public void YNButton(string btnName)
	{
		BtnSoundControl();
		if(btnName=="Yes"){
			// Skips the purchase when "Buy" did not pass; confirmation is not cleared here, so it
			// stays true until the next "Buy".
			if(confirmation)
			{
				arr_GunPrice[arrayIndexer].enabled = false;
				arr_gunPriceImages[arrayIndexer].SetActive(false);
				GunLockImage.SetActive(false);
				PlayerPrefs.SetInt("BuyGun_"+arrayIndexer,1);
				// Subtracts gunPrice from saved cash, for example 1000 - 500 stores 500.
				PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")-gunPrice);
				totalCashText.text = "$ "+PlayerPrefs.GetInt("Cash").ToString();
				
				buy_button.SetActive(false);
				equipe_button.SetActive(true);
				equiped_button.SetActive(false);
			}
			ConfirmBuy.SetActive(false);
		}
		if(btnName=="No")
		{
			ConfirmBuy.SetActive(false);
		}
	}


	public void BtnSoundControl()
	{
		// Plays only when the "sound" preference is exactly 1; a missing key reads as 0, which
		// means silent.
		if(PlayerPrefs.GetInt("sound")==1)
		{
			BtnClickSound.Play();
		}
	}

	public void BtnGunSwipeControl()
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			GunSwipeSound.Play();
		}
	}

	public void ShowRewardedAd()
	{
		// An empty zone id is turned into null before the readiness check and the Show call.
		if (string.IsNullOrEmpty(zoneId))
			zoneId = null;
		Debug.Log(Advertisement.IsReady(zoneId));
		// If no ad is ready, nothing is shown and no result callback runs.
		if (Advertisement.IsReady(zoneId))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show(zoneId, options);
			
		}
		
		else
		{
		}
		
	}
	
	/// <summary>
	/// Only a finished ad pays: 300 is added to saved cash, counting from 0 when no "Cash" key
	/// exists.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash",0)+300);
			totalCashText.text = PlayerPrefs.GetInt("Cash").ToString();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
	
	/// <summary>
	/// Polls once per frame until any ad is ready, then shows it with default options; it only
	/// works when started as a coroutine.
	/// </summary>
	IEnumerator ShowAdWhenReady()
	{
		while (!Advertisement.IsReady())
		{
			yield return null;
		}
		Advertisement.Show();
	}

}

/*
 * Runs the main menu through raycasts against named colliders. On each left click, Update casts a
 * ray from uiCam and compares the name of the collider it hits against fixed button names. A match
 * loads the game, opens store pages, quits, toggles sound, or forwards to the shared ExampleWindow
 * for the leaderboard and ad-removal purchases. Start and both sound handlers keep exactly one of
 * SoundOn and SoundOff active, depending on whether the volume is zero.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public Camera uiCam;
	public string hitObjName;
	public GameObject SoundOn;
	public GameObject SoundOff;
	void Awake()
	{
	
	}
	void Start(){
		// Only a volume of exactly zero counts as muted; any other value shows the SoundOn object.
		if(AudioListener.volume == 0)
		{
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
		}
		else
		{
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
		}


	}
	void CallAd()
	{
		
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			// The name is cleared before the cast so a miss can't reuse the previous click's name.
			hitObjName = string.Empty;
			Ray CastFromCamera = uiCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(CastFromCamera, out hit))
			{
				hitObjName = hit.collider.name;
			}
			// timeScale carries across scene loads, so it is set back to 1 in case a pause left it
			// at 0.
			if(hitObjName == "PlayAgain")
			{
				Time.timeScale = 1.0f;
				Application.LoadLevel("MainScence");
			}

			if(hitObjName == "Review")
			{
				Application.OpenURL("market://details?id=com.garvetec.jumpcar3d");
			}

			
			if(hitObjName == "MoreGames")
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=GarveTec");
			}
			
			if(hitObjName == "Exit")
			{
				Application.Quit();
			}

			// The object names show the current state: clicking the visible SoundOn object mutes,
			// and clicking SoundOff unmutes.
			if(hitObjName == "SoundOn")
			{
				OnButtonSoundOff();
			}
			if(hitObjName == "SoundOff")
			{
				OnButtonSoundOn();
			}
			if(hitObjName == "LeaderBoard")
			{
				// Relies on ExampleWindow.instance, which is assigned in its Start and kept across
				// scenes.
				Soomla.Store.Example.ExampleWindow.instance.OnLeaderUI();
			}
			if(hitObjName == "RemoveAds")
			{
				Soomla.Store.Example.ExampleWindow.instance.OnPurchaseItem();
			}
			if(hitObjName == "RestoreAds")
			{
				Soomla.Store.Example.ExampleWindow.instance.RestorePurchases();
			}
			hitObjName = string.Empty;
		}
	}

	void OnButtonSoundOn()
	{
		AudioListener.volume = 2;	
		SoundOn.SetActive(true);
		SoundOff.SetActive(false);
		
	}
	void OnButtonSoundOff()
	{		
		AudioListener.volume = 0;
		SoundOn.SetActive(false);
		SoundOff.SetActive(true);
	}

}

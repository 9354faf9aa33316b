/*
 * Shows the last run's distance and handles the game-over buttons. Start copies dist from
 * PlayerObjController.instance into the score text. Each left click casts a ray from uiCam, and
 * the name of the hit collider chooses between restarting the game scene, going to the menu, or
 * opening the leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class Restart : MonoBehaviour
{
	public Camera uiCam;
	public string hitObjName;
	public Text score;
	public float scr;

	void Awake()
	{
	
	}
	void Start(){

		scr = PlayerObjController.instance.dist;


		score.text = " "+scr;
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
			hitObjName = string.Empty;
			Ray CastFromCamera = uiCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(CastFromCamera, out hit))
			{
				hitObjName = hit.collider.name;
			}
			if(hitObjName == "Restart")
			{
				// timeScale is reset to 1 before the game scene reloads, in case a pause left it
				// at 0.
				Time.timeScale = 1.0f;
				Application.LoadLevel("MainScence");
			}
			if(hitObjName == "home")
			{
				Application.LoadLevel("menu");
			}
			if(hitObjName == "LeaderBoard")
			{
				Soomla.Store.Example.ExampleWindow.instance.OnLeaderUI();
			}
			hitObjName = string.Empty;
		}


	}
}

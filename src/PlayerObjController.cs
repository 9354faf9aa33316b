/*
 * Drives the player car through a run. Each frame it moves forward, counts down a 30-second clock
 * and updates the time, level and distance texts. Passing flagOne resets the clock, moves the flag
 * 370 units ahead and raises the level. If time runs out before the flag, gameOver is scheduled.
 * Car hits use up lifeLine and dim health icons; a hit with no lives left launches the car and
 * schedules gameOver, which submits the distance and loads the Restart scene. A power pickup makes
 * powerStart push the car faster as a kinematic trigger until powerEnd stops it after 5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerObjController : MonoBehaviour {
	/// <summary>
	/// Set in Start. Restart reads dist through this static after gameOver loads its scene.
	/// </summary>
	public static PlayerObjController instance; 
	public Transform player;
	public float speed;
	public bool isJump;
	public bool isMoveble;
	public Vector3 temp;

	public GameObject platformOne;
	public GameObject platformTwo;

	public Vector3 carTemp;

	public Transform carPlayer;
	public Vector3 touchCar;

	public ParticleEmitter carBlast;
	public ParticleRenderer carBlastR;
	public bool isDie;
	public float timeCount;
	public GUIText TimeLeft;
	public GUIText Level;
	public GUIText Distance;
	public GameObject flagOne;

	public int gameTime;
	public int levelNumber;
	public int health;
	public float dist;
	public Camera uiCam;
	public string hitObjName;
	public GameObject play;
	public GameObject pause;
	public bool isPlaying;

	public UnityEngine.UI.Button playPausedButton;
	public Sprite playSprite;
	public Sprite pauseSprite;
	public Text levelOne;
	public Text DistanceOne;
	public Text TimeLeftOne;

	public AudioClip winingSound;
	public AudioClip dieSound;
	public AudioClip jumpSound;
	public AudioClip hornSound;
	
	public static int NeverSleep;
	public GameObject Sleep;
	
	public GameObject power;
	public bool powerOn;
	public bool powerOff;
	public float powerSecond;
	public GameObject GameOverImage;
	public int powerSecondTemp;
	public GameObject Blast;
	public GameObject healthImgOne;
	public GameObject healthImgTwo;
	public GameObject healthImgThree;

	public GameObject healthImgDarkOne;
	public GameObject healthImgDarkTwo;
	public GameObject healthImgDarkThree;

	public bool jump;
	/// <summary>
	/// Lives start at 3. The first three hits each dim one icon (three, two, one); the fourth hit
	/// takes the count below zero and ends the run.
	/// </summary>
	public int lifeLine;
	public GameObject texi2;
	public GameObject texi1;

	// Use this for initialization
	void Start () {
		lifeLine =3;
		instance = this;
		 speed = 15.5f;
		 isJump = true;
		 gameTime = 30;
		 levelNumber = 0;
		 health = 0;
		 timeCount = 0f;
		 dist = 0f;
		 isPlaying = true;
		 powerSecond = 0;
		 powerSecondTemp=0;
		 powerOff = false;
		DontDestroyOnLoad (Sleep);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	
		jump = true;
	}
	
	// Update is called once per frame
	void Update()
	{


		if(Input.GetKeyDown(KeyCode.Escape))
		{
			home();
		}
		// Falling below y = -3 ends the game at once.
		if(transform.position.y < -3)
		{
			gameOver();
		}
		// Once the player is more than 10 units past the pickup, it moves 1300 units further along
		// z, so a single pickup object is reused.
		if(transform.position.z-10 > power.transform.position.z)
		{
			power.transform.position = new Vector3(power.transform.position.x,power.transform.position.y,power.transform.position.z + 1300);
		}

		// powerEnd runs before powerStart, so on the frame the 5 seconds run out, powerOn is
		// cleared before powerStart can push again.
		powerEnd();
		powerStart();
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			Ray CastFromCamera = uiCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(CastFromCamera, out hit))
			{
				hitObjName = hit.collider.name;
			}

		}
		// health holds the whole seconds left, computed before timeCount advances. With gameTime
		// 30 and timeCount 29.6, RoundToInt gives 30, so health is already 0.
		health = gameTime - Mathf.RoundToInt(timeCount);
		timeCount += Time.deltaTime;
		TimeLeftOne.text = "Time Left  "+(gameTime - Mathf.RoundToInt(timeCount));
		levelOne.text = "Level  "+ levelNumber;
		// The distance is z plus 49, rounded; for example, z = 10.4 gives 59.
		dist = Mathf.RoundToInt(player.transform.position.z+49);
		DistanceOne.text = "Distance  "+ dist+"  M";
		
		
		// Passing the flag restarts the 30-second clock, moves the flag 370 units ahead, plays the
		// win sound and raises the level.
		if(player.transform.position.z > flagOne.transform.position.z)
		{
			timeCount = 0;
			gameTime =30;
			flagOne.transform.position = new Vector3(flagOne.transform.position.x,flagOne.transform.position.y,flagOne.transform.position.z + 370);
			
			GetComponent<AudioSource>().PlayOneShot(winingSound);
			levelNumber = levelNumber + 1;
		}
		
		// Time-out before reaching the flag: the game-over image is shown and gameOver is called 3
		// seconds later.
		if(player.transform.position.z < flagOne.transform.position.z && health == 0)
		{
		
			transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x , transform.position.y , transform.position.z),Time.deltaTime * 50);
			GameOverImage.SetActive(true);
			Invoke("gameOver" , 3);
		}
		// Forward motion stops only after the fatal car hit sets isDie. Beyond level 3 the speed
		// rises from 15.5 to 16.3.
		if (!isDie)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * speed );
			
			if(levelNumber > 3)
			{
				speed = 16.3f;
			}
		}
	}

	void FixedUpdate()
	{
	}
	
	void OnCollisionEnter(Collision col)
	{
		// Touching a pickup starts the boost through powerOn, and the pickup moves 1300 units
		// ahead for reuse.
		if(col.gameObject.tag == "power")
		{
			Debug.Log("power on ");
			powerOn = true;
			powerOff=true;
			power.SetActive(false);
			power.SetActive(true);
			transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x , 0.35f , transform.position.z),Time.deltaTime * 50);
			power.transform.position = new Vector3(power.transform.position.x,power.transform.position.y,power.transform.position.z + 1300);
		}
		if(col.gameObject.tag == "car")
		{
			// The car that was hit is deactivated immediately, so it can't register a second hit.
			col.gameObject.SetActive(false);
				
			// These checks read lifeLine before it is decremented, so each hit dims at most one
			// icon. The horn follows a second later only for the first two hits.
			if(lifeLine == 3)
			{
				healthImgThree.SetActive(false);
				healthImgDarkThree.SetActive(true);
				Invoke("hornSoundPlay",1f);
			}
			if(lifeLine == 2)
			{
				healthImgTwo.SetActive(false);
				healthImgDarkTwo.SetActive(true);
				Invoke("hornSoundPlay",1f);
			}
			if(lifeLine == 1)
			{
				healthImgOne.SetActive(false);
				healthImgDarkOne.SetActive(true);
			}
			
			lifeLine = lifeLine - 1;
			if(lifeLine < 0) 
			{
				// The fatal hit launches the car upward, swaps the texi1 model for texi2, emits
				// the blast particle and calls gameOver 2 seconds later.
				rigidbody.AddForce(Vector3.up * 3000);
				isDie = true;
				transform.GetComponent<AudioSource>().Pause();
				carBlast.GetComponent<ParticleEmitter>().Emit(1);
				texi1.SetActive(false);
				texi2.SetActive(true);
				Invoke("gameOver" , 2);
			}
			Blast.SetActive(true);
			Blast.animation.Play("BlastAnim");
			
			// stopAnim hides the blast object again after 0.3 seconds.
			Invoke("stopAnim",0.3f);
			transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x, transform.position.y, transform.position.z - 8),Time.deltaTime * 5000);
			
			transform.GetComponent<AudioSource>().PlayOneShot(dieSound);
		}
		if(col.gameObject.tag == "ground")
		{
			isJump = true;
		}
	}
	void gameOver()
	{
		// The rounded distance is submitted as the score before the Restart scene loads.
		// ExampleWindow.instance must exist at this point.
		Soomla.Store.Example.ExampleWindow.instance.OnSubmitScore(Mathf.RoundToInt(dist));
		Application.LoadLevel("Restart");
	}
		
	public  void OnButtonPause()
	{
		// Clearing jump makes Jump do nothing while paused, and timeScale 0 stops every
		// Time.deltaTime-driven movement.
		jump=false;
		AudioListener.pause = true;
		Time.timeScale= 0f;
	}
	
	public void OnButtonPlay()
	{	
		jump=true;
		AudioListener.pause = false;
		Time.timeScale= 1.0f;
	}

	public void home()
	{
		AudioListener.pause = false;
		Time.timeScale= 1.0f;
			Application.LoadLevel("menu");	
	}
	
	/// <summary>
	/// isPlaying tracks the state. The button shows the play sprite while paused and the pause
	/// sprite while running.
	/// </summary>
	public void OnPlayPausedButtonClick()
	{
		if (isPlaying)
		{
			isPlaying = false; 
			playPausedButton.image.sprite = playSprite;
			OnButtonPause();
		}
		else
		{ 
			isPlaying = true;
			playPausedButton.image.sprite = pauseSprite;
			OnButtonPlay();
		}
	}

	void powerStart()
	{
		
		if(powerOn == true)
		{
			Debug.Log("Power True");
			Debug.Log("xxxxxx");

			// The boost moves player by three times speed per second. Making the collider a
			// trigger means OnCollisionEnter no longer fires, so car hits cost no lives.
			player.Translate(Vector3.forward * Time.deltaTime * speed*3);
			collider.isTrigger = true;
			rigidbody.isKinematic = true;
			powerSecond += Time.deltaTime;
			powerOff=true;
		}
	}
	void powerEnd()
	{
		// powerSecond grows only while powerOn is true. After more than 5 seconds, physics and
		// collisions are restored and the counter resets.
		if(powerOff == true && powerSecond > 5)
		{
			Debug.Log(powerSecond);
			collider.isTrigger = false;
			rigidbody.isKinematic = false;
			powerSecond = 0;
			powerOn = false;
		}
	}

	void stopAnim()
	{
		Blast.SetActive(false);
	}

	public void Jump()
	{
		if(jump){
		// Jumping is allowed only when not paused and the car is near the ground (y below 0.4); it
		// applies an upward force of 2000.
		if( transform.position.y < 0.4 ){
			GetComponent<AudioSource>().PlayOneShot(jumpSound);
			rigidbody.AddForce(Vector3.up * 2000);
		}
		}
	}

	public void hornSoundPlay()
	{
				GetComponent<AudioSource>().PlayOneShot(hornSound);
	}
}

/*
 * Driving-scene tests, each starting from Drive. They cover forward speed and the HUD, flag
 * level-ups, jumping, lane limits, swipes, hits and lives, the power-up, time-out, falling,
 * game-over interstitials, pause and home, recycling of roads and cars, the viewport camera and
 * the restart screen. Most tests place objects or the player directly and then advance time with
 * wait commands.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : HostTest
{
	static string Text(string name) => Find(name).GetComponent<Text>().text;

	[Fact]
	public void CarRunsForwardUnderTheHudAndCamera()
	{
		Drive();
		Run("wait 1");
		// Starting at z -49 and moving about 15.5 units per second, the car is between -34 and -32
		// after one second.
		Assert.InRange(Player.position.z, -49 + 15, -49 + 17);
		Assert.Equal("Time Left  29", Text("TimeLeft"));
		Assert.Equal("Level  0", Text("Level"));
		Assert.Equal("Distance  " + Game.dist + "  M", Text("Distance"));
		Assert.Equal(Player.position.z, Find("Main Camera").transform.position.z);
	}

	[Fact]
	public void PassingTheFlagLevelsUpAndAfterLevelThreeTheCarIsFaster()
	{
		Drive();
		// The flag is set 2 units ahead, so a 0.2 second wait passes it. Passing moves the flag
		// 370 further on, raises the level to 1 and resets the timer to 30.
		float flag = Player.position.z + 2;
		Find("flag").transform.position = new Vector3(0, 0, flag);
		Assert.Contains("sound win", Run("wait 0.2"));
		Assert.Equal("Level  1", Text("Level"));
		Assert.Equal("Time Left  30", Text("TimeLeft"));
		Assert.Equal(flag + 370, Find("flag").transform.position.z);
		Game.levelNumber = 3;
		float z = Player.position.z;
		Run("wait 1");
		Assert.InRange(Player.position.z - z, 15, 16.5);
		Game.levelNumber = 4;
		z = Player.position.z;
		Run("wait 1");
		// At level 3 one second covers 15 to 16.5 units. At level 4 the tighter 16.2 to 16.4 range
		// shows the higher speed.
		Assert.InRange(Player.position.z - z, 16.2, 16.4);
	}

	[Fact]
	public void JumpOnlyFromTheGroundAndLandsAgain()
	{
		Drive();
		Assert.Contains("sound jump", Run("click Jump"));
		Run("wait 0.1");
		// Above 0.6 the car is mid-air, so the second Jump is ignored. After 1.5 seconds it is
		// back at 0.35.
		Assert.True(Player.position.y > 0.6f);
		Assert.DoesNotContain("sound jump", Run("click Jump"));
		Run("wait 1.5");
		Assert.Equal(0.35, Player.position.y, 3);
	}

	[Fact]
	public void LanesStopAtTheEdges()
	{
		Drive();
		Run("click Left", "wait 1", "click Left", "wait 1");
		// Two lefts from the centre stop at -1. Three rights stop at 1, not 2, so the lanes are
		// -1, 0 and 1.
		Assert.Equal(-1, Player.position.x);
		Run("click Right", "wait 1", "click Right", "wait 1", "click Right", "wait 1");
		Assert.Equal(1, Player.position.x);
		Run("click Left", "wait 1");
		Assert.Equal(0, Player.position.x);
	}

	[Fact]
	public void VerticalSwipesLogExceptUpOnTheGround()
	{
		Drive();
		Assert.Contains("Swipe down", Run("swipe down"));
		// On the ground, up, left and right log nothing and leave x at 0. Mid-air, swipe up logs
		// "Swipe down".
		Assert.DoesNotContain("Swipe", Run("swipe up", "swipe left", "swipe right"));
		Assert.Equal(0, Player.position.x);
		Run("click Jump", "wait 0.1");
		Assert.Contains("Swipe down", Run("swipe up"));
	}

	[Fact]
	public void ThreeHitsCostALifeEachAndTheFourthEndsTheGame()
	{
		Drive();
		// The generator is off, so only the cars placed here come near the player.
		StopCars();
		var cars = Engine.Objects.Where(o => o.name == "car").ToList();
		string printed = "";
		for (int i = 0; i < 4; i++)
		{
			float z = Player.position.z;
			cars[i].transform.position = new Vector3(0, 0, z + 3);
			var hit = Run("wait 0.3");
			printed += hit;
			Assert.False(cars[i].activeSelf);
			Assert.Contains("animation BlastAnim", hit);
			Assert.Contains("sound die", hit);
			if (i == 3) break;
			// 0.3 × 15.5 − 7 = −2.35, so each hit leaves the player behind where it stood before
			// the car was placed.
			Assert.True(Player.position.z < z + 0.3f * 15.5f - 7);
			// The first hit darkens Health3, the second Health2 and the third Health1.
			Assert.True(Find("HealthDark" + (3 - i)).activeSelf && !Find("Health" + (3 - i)).activeSelf);
			Assert.True(Find("taxi").activeSelf);
			printed += Run("wait 1");
		}
		// The horn sounds twice over the loop. The fourth hit breaks the taxi and lifts it above y
		// 1, and the restart scene loads only after a further 1.8 seconds.
		Assert.Equal(2, Regex.Matches(printed, "sound horn").Count);
		Assert.Contains("particles carBlast 1", printed);
		Assert.True(Player.position.y > 1);
		Assert.True(Find("taxiBroken").activeSelf && !Find("taxi").activeSelf);
		Assert.DoesNotContain("scene Restart", printed);
		Assert.Contains("scene Restart", Run("wait 1.8"));
	}

	[Fact]
	public void PowerUpSpeedsThroughCarsForFiveSeconds()
	{
		Drive();
		StopCars();
		float z = Player.position.z;
		// The car 20 ahead stays active, and covering more than 3 × 15.5 = 46.5 units in a second
		// shows the boost. After about 5.5 seconds the speed is normal again and the collider is
		// no longer a trigger.
		Find("power").transform.position = new Vector3(0, 0.5f, z + 2);
		var car = Find("car");
		car.transform.position = new Vector3(0, 0, z + 20);
		Assert.Contains("power on", Run("wait 1"));
		Assert.True(car.activeSelf);
		Assert.True(Player.position.z > z + 3 * 15.5f);
		Run("wait 4.5");
		z = Player.position.z;
		Run("wait 1");
		Assert.InRange(Player.position.z - z, 15, 16.5);
		Assert.False(Player.GetComponent<Collider>().isTrigger);
	}

	[Fact]
	public void TimeOutShowsGameOverAndEndsThreeSecondsLater()
	{
		Drive();
		// Game over appears between 29.4 and 29.6 seconds. The restart follows about 3 seconds
		// later, after 2.5 seconds but within 3.5.
		Run("click Right", "wait 29.4");
		Assert.False(Find("GameOver").activeSelf);
		Run("wait 0.2");
		Assert.True(Find("GameOver").activeSelf);
		Assert.DoesNotContain("scene Restart", Run("wait 2.5"));
		Assert.Contains("scene Restart", Run("wait 1"));
	}

	[Fact]
	public void FallingBelowTheRoadEndsTheGame()
	{
		Drive();
		Assert.Contains("scene Restart", Fall());
	}

	[Fact]
	public void GameOverReportsTheDistanceAndAlternatesInterstitialsFrom100()
	{
		Drive();
		// At z 60 the distance is at least 100. The first game over shows one network's
		// interstitial and the next game over shows the other's.
		Player.position = new Vector3(0, 0.35f, 60);
		var printed = Fall();
		Assert.Contains("admob interstitial shown", printed);
		Assert.Contains("scene Restart", printed);
		Assert.Matches("leaderboard YOUR_LEADERBOARD_ID: 1[0-9][0-9]\n", Run("click LeaderBoard"));
		Run("click Restart");
		Player.position = new Vector3(0, 0.35f, 60);
		Assert.Contains("applovin interstitial shown", Fall());
	}

	[Fact]
	public void PauseStopsTimeAndJumpsAndHomeOrEscapeGoToTheMenu()
	{
		Drive();
		Run("click PlayPause");
		Assert.Equal("play", Find("PlayPause").GetComponent<Image>().sprite.name);
		// Pause sets the time scale to 0 and pauses audio, so Jump is silent and z does not
		// change. Home and Escape from pause both restore time and audio.
		Assert.True(Time.timeScale == 0 && AudioListener.pause);
		float z = Player.position.z;
		Assert.DoesNotContain("sound jump", Run("click Jump", "wait 1"));
		Assert.Equal(z, Player.position.z);
		Run("click PlayPause");
		Assert.Equal("pause", Find("PlayPause").GetComponent<Image>().sprite.name);
		Assert.True(Time.timeScale == 1 && !AudioListener.pause);
		Run("click PlayPause");
		Assert.Contains("scene menu", Run("click Home"));
		Assert.True(Time.timeScale == 1 && !AudioListener.pause);
		Run("click PlayAgain", "click PlayPause");
		Assert.Contains("scene menu", Run("key Escape"));
		Assert.True(Time.timeScale == 1 && !AudioListener.pause);
	}

	[Fact]
	public void RoadsAndCarsAreMovedAheadAndCarsDriveTowardTheCar()
	{
		Drive();
		Run("click Right", "wait 1.5");
		// A car more than 80 ahead is 2 units closer after 0.5 seconds, so cars drive toward the
		// player at 4 units per second.
		var car = Engine.Objects.First(o => o.name == "car" && o.transform.position.z > Player.position.z + 80);
		float carZ = car.transform.position.z;
		Run("wait 0.5");
		Assert.Equal(carZ - 2, car.transform.position.z, 2);
		Run("wait 5.5");
		Assert.Contains(Engine.Objects, o => o.name == "car" && o.transform.position.z > Player.position.z + 80);
		Assert.True(Find("RoadOne").transform.position.z > Player.position.z && Find("RoadTwo").transform.position.z > Player.position.z);
		// With road generation off, the run still ends within 20 seconds while lifeLine stays 3,
		// so it ends without a hit.
		Find("player").GetComponent<RoadGenerate>().enabled = false;
		Assert.Contains("scene Restart", Run("wait 20"));
		Assert.Equal(3, Game.lifeLine);
	}

	[Fact]
	public void ViewportCameraFollowsItsCorners()
	{
		Drive();
		var camera = Find("UICamera").GetComponent<Camera>();
		Assert.Equal(0.35, camera.rect.x, 3);
		Assert.Equal(0.3, camera.rect.width, 3);
		Assert.Equal(0.4, camera.orthographicSize, 3);
		Find("TopLeft").transform.position = new Vector3(-4, 2, 0);
		Run("wait 0.02");
		// Moving TopLeft to (-4, 2) changes the rect from x 0.35, width 0.3 to x 0.2, width 0.45.
		Assert.Equal(0.2, camera.rect.x, 3);
		Assert.Equal(0.45, camera.rect.width, 3);
	}

	[Fact]
	public void RestartShowsTheScoreAndItsButtonsWork()
	{
		Drive();
		Fall();
		// The score label is a space followed by the distance.
		Assert.Equal(" " + Game.dist, Find("Score").GetComponent<Text>().text);
		Assert.Matches("leaderboard YOUR_LEADERBOARD_ID: [0-9]+", Run("click LeaderBoard"));
		Assert.Contains("scene MainScence", Run("click Restart"));
		Fall();
		Assert.Contains("scene menu", Run("click home"));
	}
}

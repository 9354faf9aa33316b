/*
 * Keeps road segments appearing ahead of the player, with mileStone as a marker for when to place
 * the next ones. Each frame the player's z is compared with the marker's z. Once the player passes
 * the marker, the marker moves further ahead and two segments picked at random from
 * anotherCarRoads are placed at fixed distances in front of the player. The segment placed last
 * has the nextCarPattern field of its own CarGenerate cleared.
 */
using UnityEngine;

public class CarGenerate : MonoBehaviour {

	public Transform[] anotherCarRoads;
	public GameObject nextCarPattern;
	public GameObject player;

	public GameObject mileStone;
	public Vector3 mileTemp;
	public float speed;

	// Use this for initialization
	void Start () {
		speed = 1.0F;
		nextCarPattern = null;
	}
	
	// Update is called once per frame
	void Update () {

		// Catch-up case: the player is more than 20 units past the marker. For example, with the
		// marker at 75 and the player at 100, 95 < 100, so the marker moves to 150 and segments go
		// to 170 and 200.
		if(mileStone.transform.position.z+20<player.transform.position.z)
		{
			mileStone.transform.position=new Vector3(0,0,player.transform.position.z+50);
						
			// The int overload of Random.Range excludes the upper bound, so any index from 0 to
			// Length-1 can come up. Both picks may land on the same segment, and then only the
			// second placement remains.
			nextCarPattern=anotherCarRoads[Random.Range(0,(anotherCarRoads.Length))].gameObject;
			nextCarPattern.transform.position=new Vector3(0,0,player.transform.position.z+70);
			nextCarPattern=anotherCarRoads[Random.Range(0,(anotherCarRoads.Length))].gameObject;
			nextCarPattern.transform.position=new Vector3(0,0,player.transform.position.z+100);
			// The picked segment must carry a CarGenerate component, since its nextCarPattern is
			// reset here.
			nextCarPattern.GetComponent<CarGenerate>().nextCarPattern=null;
		}
		// This case runs only while nextCarPattern is null, which Start ensures for the first
		// pass. Example: if the marker is at 150 and the player reaches 150.1, the marker moves to
		// 220.1 and segments go to 230.1 and 250.1.
		if(player.transform.position.z>mileStone.transform.position.z && nextCarPattern==null)
		{
			mileTemp.Set(0,0,player.transform.position.z+70);
			mileStone.transform.position=mileTemp;
			
			nextCarPattern=anotherCarRoads[Random.Range(0,(anotherCarRoads.Length))].gameObject;
			nextCarPattern.transform.position=new Vector3(0,0,player.transform.position.z+80);
		
			nextCarPattern=anotherCarRoads[Random.Range(0,(anotherCarRoads.Length))].gameObject;
			nextCarPattern.transform.position=new Vector3(0,0,player.transform.position.z+100);
			nextCarPattern.GetComponent<CarGenerate>().nextCarPattern=null;
		
		}

	}
	void OnCollisionEnter(Collision col)
	{


		if (col.gameObject.name =="player")
		{
			Debug.Log("jkfhdskjf");
		}
		if (col.gameObject.name =="car")
		{
			Debug.Log("car");
		}
	}
}

/*
 * Recycles two road pieces: once the player passes 10 units beyond a milestone, that road and its
 * milestone are moved forward along z, offset from this object's position.
 */
using UnityEngine;

public class RoadGenerate : MonoBehaviour {
	public Transform RoadmileStoneOne;
	public Transform RoadmileStoneTwo;
	public GameObject RoadOne;
	public GameObject RoadTwo;
	public GameObject player;
    public GameObject nextRoad;
	public Vector3 tempRoad;
	public Vector3 tempStone;
	// Use this for initialization
	void Start () 
	{
        nextRoad = null;
	}

    // Update is called once per frame
    void Update() 
	{
		if (player.transform.position.z > RoadmileStoneOne.position.z+10f)
		{
			// Example: with this object at z=0, RoadOne goes to z=200 and its milestone to z=50.
			tempRoad.Set(0, 0, transform.position.z + 200);
			RoadOne.transform.position = tempRoad;
			tempRoad.Set(0, 0, transform.position.z + 50);
			RoadmileStoneOne.transform.position = tempRoad;
		}
		if (player.transform.position.z > RoadmileStoneTwo.position.z+10f)
		{
			// With this object at z=0, RoadTwo goes to z=100 and its milestone to z=150.
			tempRoad.Set(0, 0, transform.position.z + 100);
			RoadTwo.transform.position = tempRoad;
			tempStone.Set(0, 0, transform.position.z + 150);
			RoadmileStoneTwo.transform.position = tempStone;
		}

	}
}

using UnityEngine;

public class CameraFollower : MonoBehaviour {

	public Transform player;
	public GameObject playerObj;
	private Vector3 offset;
	// Use this for initialization
	void Start () {
		playerObj = player.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(player.transform.position.x,0, player.transform.position.z);
	}
}

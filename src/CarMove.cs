using UnityEngine;

public class CarMove : MonoBehaviour {

	public GameObject player;
	public bool isDie;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if(!isDie)
		{
			if(player.transform.position.z-10<transform.position.z)
			{
				transform.Translate(-Vector3.forward * 4 * Time.deltaTime);
			}
		}
	}
}

/*
 * Opens share pages on Twitter or Facebook when the player clicks a 3D object named "Twitter" or
 * "Facebook". On each left click, Update casts a ray from the main camera, and the name of the
 * object it hits selects the share method. Each method escapes its text, appends it as query
 * parameters to a fixed endpoint and passes the URL to Application.OpenURL. Start stores the
 * component in the static instance so other scripts can reach it.
 */
using UnityEngine;

public class Face_Tweet_Share : MonoBehaviour {

	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string TWEET_LANGUAGE = "en";

	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	
	public static Face_Tweet_Share instance;
	// Use this for initialization
	void Start () {
		
		instance = this; 
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{
			GameObject lastHit  = null;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// Only the nearest collider on the ray counts. A click on empty space leaves lastHit
			// null, so nothing is shared.
			if (Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				lastHit = hit.collider.gameObject;
			}
			if(lastHit != null)
			{
				if(lastHit.name.Equals("Facebook"))
				{
					// The arguments map in order to link, name, caption, description (left empty),
					// picture and redirect.
					ShareToFacebook("https://play.google.com/store/apps/developer?id=GarveTec", "HEY! I AM PLAYING  JUMPCAR3D !", "IT'S AN AWESOME GAME",string.Empty, "http://www.garvetec.com/Apps/Images/jumpycar3d.png", "http://www.facebook.com/");
				}
				
				if(lastHit.name.Equals("Twitter"))
				{
				  ShareToTwitter("HEY! I AM PLAYING JUMPCAR3D!, IT'S AN AWESOME GAME jumpcar3d.example");
				}
			}
		}
	}
	
	private void ShareToTwitter(string textToDisplay) {
		// The message is escaped so its spaces and punctuation stay inside the single text
		// parameter.
		Application.OpenURL(TWITTER_ADDRESS +
		                    "?text=" + WWW.EscapeURL(textToDisplay) +
		                    "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
	}

	private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, 
	                             string pictureParameter, string redirectParameter) {
		Application.OpenURL(FACEBOOK_URL + 
		                    "?app_id=" + FACEBOOK_APP_ID +
		                    "&link=" + WWW.EscapeURL(linkParameter) +
		                    "&name=" + WWW.EscapeURL(nameParameter) +
		                    "&caption=" + WWW.EscapeURL(captionParameter) +
		                    "&description=" + WWW.EscapeURL(descriptionParameter) +
		                    "&picture=" + WWW.EscapeURL(pictureParameter) +
		                    "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
	}
}

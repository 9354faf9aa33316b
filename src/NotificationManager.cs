/*
 * Shows an in-game notification built from three shared strings: a game link, an icon link and a
 * description. AppWarp fills these statics from the leaderboard and then calls
 * OnInformationFetched, which downloads the icon before filling the panel and showing it. OnSubmit
 * runs the other way, handing typed values to AppWarp to store.
 */
using UnityEngine;
using System;
using System.Collections;

public class NotificationManager : MonoBehaviour {
	public static NotificationManager instance;
	public UITexture gameIcon;
	public UILabel descriptionText;
	public GameObject notification;
	public static string linkToGame;
	public static string linkToIcon;
	public static string description;
	public UILabel userLinkToGame;
	public UILabel userLinkToIcon;
	public UILabel userDescription;

	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnInformationFetched(){
		StartCoroutine (DownloadMyTexture ());
	}
	/// <summary>
	/// Icon, description and panel visibility are set only after the download loop ends, so the
	/// panel never appears without its texture.
	/// </summary>
	IEnumerator DownloadMyTexture()
	{
		WWW www = new WWW(linkToIcon);
		while(!www.isDone){
			www = new WWW(linkToIcon);
			yield return www;
		}
		gameIcon.mainTexture = www.texture;
		descriptionText.text = description ;
		notification.SetActive (true);
	}
	public void OnClose(){
		notification.SetActive (false);
	}

	public void OnNotificationClick(){
		if (!IsWebLink (linkToGame)) {
			return;
		}
		Application.OpenURL (linkToGame);
	}

	private static bool IsWebLink(string link){
		Uri uri;
		if (string.IsNullOrEmpty (link) || !Uri.TryCreate (link.Trim (), UriKind.Absolute, out uri)) {
			return false;
		}
		return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
	}

	/// <summary>
	/// The statics must be set before SaveUserScore, which reads them as the three names to save.
	/// </summary>
	public void OnSubmit(){
		AppWarp.linkToGame= userLinkToGame.text;
		AppWarp.linkToIcon = userLinkToIcon.text;
		AppWarp.description = userDescription.text;
		AppWarp.instance.SaveUserScore ();
	}
}
public class UnityCallBack : MonoBehaviour,com.shephertz.app42.paas.sdk.csharp.App42CallBack {
	com.shephertz.app42.paas.sdk.csharp.game.GameService gameService = com.shephertz.app42.paas.sdk.csharp.App42API.BuildGameService();
	com.shephertz.app42.paas.sdk.csharp.game.ScoreBoardService scoreBoardService = com.shephertz.app42.paas.sdk.csharp.App42API.BuildScoreBoardService();
	com.shephertz.app42.paas.sdk.csharp.game.ScoreService scoreService = com.shephertz.app42.paas.sdk.csharp.App42API.BuildScoreService();

	/// <summary>
	/// Filled in rank order; any slot past the returned score count stays null.
	/// </summary>
	string[] leader = new string[3];
	
	public void OnSuccess(object response)
	{
		com.shephertz.app42.paas.sdk.csharp.game.Game game = (com.shephertz.app42.paas.sdk.csharp.game.Game)response;
		com.shephertz.app42.paas.sdk.csharp.App42Log.Console("gameName is " + game.GetName());
		for(int i=0;i<game.GetScoreList().Count;i++){
			leader[i] = game.GetScoreList()[i].GetUserName();
		}
		AppWarp.instance.SaveLeaderBoard (leader);
	}

	public void OnException(System.Exception e)
	{
		com.shephertz.app42.paas.sdk.csharp.App42Log.Console("Exception : "+e);
		
	}
}

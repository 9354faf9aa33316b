using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
public class AppWarp : MonoBehaviour {
	public static AppWarp instance;
	GameService gameService = App42API.BuildGameService();
	ScoreBoardService scoreBoardService = App42API.BuildScoreBoardService();
	ScoreService scoreService = App42API.BuildScoreService();

	public TextMesh[] Leaders = new TextMesh[10];
	public TextMesh[] Scores = new TextMesh[10];

	public static string linkToGame;
	public static string linkToIcon;
	public static string description;

	string gameName="NotificationInGame";
	
	// Use this for initialization
	void Start () {
		instance = this;
		// Must run before any service call, including LoadLeaderBoard below.
		App42API.Initialize("YOUR_APP42_API_KEY","YOUR_APP42_SECRET_KEY");
		LoadLeaderBoard ();
	}
	public void SaveUserScore ()
	{
		ScoreBoardService scoreBoardService = App42API.BuildScoreBoardService ();
		App42Log.SetDebug(true);
		// Each field is stored as a user name. Scores 3, 2 and 1 make the top-ranked entries come
		// back as link, icon, description. The saves run on their own; the callback reads the board
		// once all three are saved.
		UnityCallBack2 callBack = new UnityCallBack2 ();
		scoreBoardService.SaveUserScore (gameName, linkToGame, 3, callBack);
		scoreBoardService.SaveUserScore (gameName, linkToIcon, 2, callBack);
		scoreBoardService.SaveUserScore (gameName, description,1, callBack);
	}

	public void LoadLeaderBoard ()
	{
		ScoreBoardService scoreBoardService = App42API.BuildScoreBoardService ();
		App42Log.SetDebug(true);
		// Fetches the three entries. UnityCallBack passes their user names to SaveLeaderBoard.
		scoreBoardService.GetTopNRankers (gameName, 3, new UnityCallBack ());
	}
	/// <summary>
	/// Expects at least three entries, in rank order: link, icon, description.
	/// </summary>
	public void SaveLeaderBoard(string[] leaders){
		NotificationManager.linkToGame = leaders [0];
		NotificationManager.linkToIcon = leaders [1];
		NotificationManager.description = leaders [2];

		// The statics must be set first, because the download reads them.
		NotificationManager.instance.OnInformationFetched ();
	}
}
public class UnityCallBack2 : AppWarp,App42CallBack {
	int saved;
	public UnityCallBack2() {
	}
	public void OnSuccess(object response)
	{
		if (System.Threading.Interlocked.Increment (ref saved) == 3)
			LoadLeaderBoard ();
	}
	public void OnException(System.Exception e)
	{
		App42Log.Console("Exception : "+e);
		
	}}

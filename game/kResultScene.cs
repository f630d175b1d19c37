/*
 * Result screen that records a finished round's score, keeps the best score in PlayerPrefs and
 * draws the score, a rank title and the best score over its layout controls. Button action numbers
 * 1 to 6 are turned into scene requests through the scene delegate.
 */
using UnityEngine;

public class kResultScene : kSceneData
{
	private int _score;
	/// <summary>
	/// Scale factors against a 720 by 1280 reference layout, recomputed on each GUI pass so the
	/// text follows the current screen size.
	/// </summary>
	private float ratio_x;
	private float ratio_y;
	string  s1 = "ゾンビのエサ";
	string  s2 = "撃ってないで逃げろ";
	string  s3 = "一般市民";
	string  s4 = "S.T.O.R.S";
	string  s5 = "ゾンビ以上の化物";

	/// <summary>
	/// One style object is reused and changed in place, so the white score and rank labels must be
	/// drawn before it is switched to the red best-score settings.
	/// </summary>
	GUIStyle style = new GUIStyle();

	public kResultScene (int numberOfControl, string size) : base(numberOfControl, size)
	{
	}
	
	public void setScore(int score) {
		_score = score;
		UnityEngine.Debug.Log ("kResultScene - setScore(" + _score + ")");
		
		// GetInt returns 0 when no best is stored, so the first positive score is saved; an equal
		// score leaves it unchanged.
		if (PlayerPrefs.GetInt("score") < score)
		{
			PlayerPrefs.SetInt("score", score);
		}
	}
	
	public override void OnGUI ()
	{
		ratio_x = Screen.width / 720f;
		ratio_y = Screen.height / 1280f;
		
		int len = _controls.Length;
		for (int i = 0; i < len; i++)
		{
			_controls [i].render (_offset);
		}

		
		style.fontSize = (int)Mathf.Round( 48 * ratio_x );
		style.normal.textColor = Color.white;
		Font _font = (Font)Resources.Load("Fonts/HGRPP1", typeof(Font));
		style.font = _font;
		style.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width / 2 - 200 * ratio_x , 380 * ratio_y, 400 * ratio_x,60 * ratio_y), string.Empty+_score+" pt", style);
		// Rank bands are up to 100, 101 to 150, 151 to 200, 201 to 250, and above 250; a score of
		// 180 shows s3.
		if(_score <= 100){
			GUI.Label( new Rect( Screen.width / 2 - 200 * ratio_x , 300 * ratio_y ,400 * ratio_x, 60 * ratio_y ), s1 ,style );
			} else if(100 < _score && _score <= 150){
				GUI.Label( new Rect( Screen.width / 2 - 200 * ratio_x , 300 * ratio_y ,400 * ratio_x, 60 * ratio_y ),s2,style );
				} else if(150 < _score && _score <= 200){
					GUI.Label( new Rect( Screen.width / 2 - 200 * ratio_x , 300 * ratio_y ,400 * ratio_x, 60 * ratio_y ), s3,style );
					} else if(200 < _score && _score <= 250){
						GUI.Label(new Rect( Screen.width / 2 - 200 * ratio_x , 300 * ratio_y ,400 * ratio_x, 60 * ratio_y ), s4,style );
					} else{
						GUI.Label( new Rect( Screen.width / 2 - 200 * ratio_x , 300 * ratio_y ,400 * ratio_x, 60 * ratio_y ), s5,style );
		}

		style.fontSize = (int)Mathf.Round( 45 * ratio_x );
		style.normal.textColor = Color.red;
		_font = (Font)Resources.Load("Fonts/Varsity", typeof(Font));
		style.font = _font;
		GUI.Label(new Rect(Screen.width / 2 - 200 * ratio_x, 470 * ratio_y, 400 * ratio_x, 50 * ratio_y), "Best: " + PlayerPrefs.GetInt( "score" ) + " pt", style);
	}
	
	override protected void handleButton (kControl sender, int actionIndex)
	{
		if (actionIndex == 1) {
			_handleSceneDelegate (kSceneType.GameScene);
		}
		else if (actionIndex == 2) {
			_handleSceneDelegate (kSceneType.TopScene);
		}
		else if (actionIndex == 3) {
			_handleSceneDelegate (kSceneType.GamefeatScene);
		}
		else if (actionIndex == 4) {
			_handleSceneDelegate (kSceneType.MiberixScene);
		}
		else if (actionIndex == 5) {
			_handleSceneDelegate (kSceneType.TwitterShareScoreScene);
		}
		else if (actionIndex == 6) {
			_handleSceneDelegate (kSceneType.LineScene);
		}
	}
}

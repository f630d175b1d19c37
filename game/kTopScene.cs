/*
 * Routes button presses by action index: index 1 toggles a switch button and stores its new value
 * as the sound flag on kSceneManager.instance, indices 2 to 9 each pass a different kSceneType to
 * the inherited _handleSceneDelegate, and other indices do nothing.
 */
using UnityEngine;

public class kTopScene : kSceneData
{
	public kTopScene(int numberOfControl, string size) : base(numberOfControl, size){
	}
	protected override void handleButton (kControl sender, int actionIndex)
	{
		// Action 1 must come from a kSwitchButton, since the sender is cast without a check and
		// any other type throws.
		if (actionIndex == 1) {
			Debug.Log ("btnSound_Tab");
			((kSwitchButton)sender).Change();
			Debug.Log("VIET MA DIEU KHIEN ON/OFF SOUND");
			kSceneManager kscene = kSceneManager.instance;
			// Read after Change, so the stored flag holds the toggled value.
			kscene.isSoundOn = ((kSwitchButton)sender).value;
		}
		else if (actionIndex == 2) {
			_handleSceneDelegate.Invoke (kSceneType.GameSelectScene);
		}
		else if (actionIndex == 3) {
			_handleSceneDelegate.Invoke (kSceneType.ManualScene);
		}
		else if (actionIndex == 4) {
			_handleSceneDelegate.Invoke (kSceneType.ReviewScene);
		}
		else if (actionIndex == 5) {
			_handleSceneDelegate.Invoke (kSceneType.TwitterScene);
		}
		else if (actionIndex == 6) {
			_handleSceneDelegate.Invoke (kSceneType.GameScene);
		}
		else if (actionIndex == 7) {
			_handleSceneDelegate.Invoke (kSceneType.RankingScene);
		}
		else if (actionIndex == 8) {
			_handleSceneDelegate.Invoke (kSceneType.GamefeatScene);
		}
		else if (actionIndex == 9) {
			_handleSceneDelegate.Invoke (kSceneType.MiberixScene);
		}
	}   
}

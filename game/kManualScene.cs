/*
 * A scene whose button handler is empty, so every control action is ignored.
 */
using UnityEngine;

public class kManualScene : kSceneData
{
	public kManualScene(int numberOfControl, string size) : base(numberOfControl, size){
	}
	protected override void handleButton (kControl sender, int actionIndex)
	{
	}   
}

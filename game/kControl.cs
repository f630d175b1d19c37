/*
 * Defines screen controls that draw themselves with Unity's immediate-mode GUI: a base class
 * holding a pixel frame and an action number, plus a static image, a frame-cycling animation, a
 * button and a two-texture toggle button. Each render call draws once at the frame shifted by the
 * caller's offset, so it has to run on every GUI pass. Buttons report clicks by calling the
 * supplied delegate with themselves and their action number. The toggle button never flips its own
 * state, so the handler must call Change.
 */
using System;
using UnityEngine;

public class kControl
{
	/// <summary>
	/// Frame in screen pixels. Rect is a struct, so each render copies it before adding the offset
	/// and the stored frame never drifts.
	/// </summary>
	protected Rect _frame;
	protected int _actionIndex;

	public kControl ()
	{
		throw new System.ArgumentException ("Doesn't support this method");
	}

	public kControl (Rect frame, int actionIndex)
	{
		_frame = frame;
		_actionIndex = actionIndex;
	}
	
	public virtual void render (Vector2 offset)
	{
	}
}


public class kImage : kControl
{
	private Texture _texture;

	public kImage (string filename, Rect frame, int actionIndex) : base (frame, actionIndex)
	{
		_texture = (Texture)Resources.Load (filename);
	}

	public override void render (Vector2 offset)
	{
		Rect frame = _frame;
		frame.x += offset.x;
		frame.y += offset.y;
		GUI.DrawTexture (frame, _texture);
	}

}

public class kAnimationImage : kControl
{
	private Texture[] _textures;
	
	private float _elapsed;
	private float _duration;
	
	private int _curIndex;
	private Texture _curTexture;
	
	public kAnimationImage(string arrayFilename, Rect frame, int actionIndex, float duration) : base (frame, actionIndex)
	{
		// Paths are split on commas with no trimming, so spaces around a comma become part of the
		// resource name.
		string[] filenameArray = arrayFilename.Split(',');
		_textures = new Texture[filenameArray.Length];

		int i = 0;
		foreach(string filename in filenameArray) {
			_textures[i] = (Texture)Resources.Load(filename);
			i++;
		}
		
		_curIndex = 0;
		
		// Because _elapsed starts equal to _duration, the first render advances at once. With
		// three textures the frames shown are index 1, 2, 0, 1, and so on.
		_elapsed = _duration = duration;
	}
	
	override public void render(Vector2 offset) {
		if (_elapsed >= _duration) {
			_elapsed = 0;
			
			_curIndex++;
			if (_curIndex >= _textures.Length) {
				_curIndex = 0;
			}
			
			_curTexture = _textures [_curIndex];
		}
		_elapsed += Time.deltaTime;

		
		Rect frame = _frame;
		frame.x += offset.x;
		frame.y += offset.y;

		GUI.DrawTexture(frame, _curTexture);
	}
}

public class kButton : kControl
{
	private kButtonDelegate _buttonHandle;
	private Texture _texture;

	public kButton (string filename, Rect frame, int actionIndex, kButtonDelegate buttonHandle) : base (frame, actionIndex)
	{
		_texture = (Texture)Resources.Load (filename);
		_buttonHandle = buttonHandle;
	}

	public override void render (Vector2 offset)
	{
		Rect frame = _frame;
		frame.x += offset.x;
		frame.y += offset.y;
        // An empty GUIStyle draws only the texture, with no button background. GUI.Button returns
        // true on the GUI pass where the click completes.
        if (GUI.Button(frame, _texture, new GUIStyle()))
		{
			_buttonHandle (this, _actionIndex);
		}
	}


}

public class kSwitchButton : kControl
{
	private bool _value;
	
	private Texture _textureOn;
	private Texture _textureOff;
	
	private kButtonDelegate _buttonHandle;
	

	public kSwitchButton (string onFilename, string offFilename, Rect frame, int actionIndex, kButtonDelegate buttonHandle) : base (frame, actionIndex)
	{
		_textureOn = (Texture)Resources.Load (onFilename);
		_textureOff = (Texture)Resources.Load (offFilename);
		
		_buttonHandle = buttonHandle;
		
		_value = false;
	}
	
	public bool value {
		get { return _value; }
	}
	
	public void Change() 
	{
		_value = !_value;
	}
	public void Change(bool nvalue) 
	{
		_value = nvalue;
	}

	public override void render (Vector2 offset)
	{
		Rect frame = _frame;
		frame.x += offset.x;
		frame.y += offset.y;
        if (_value)
		{
            if (GUI.Button(frame, _textureOn, new GUIStyle()))
			{
				_buttonHandle (this, _actionIndex);
			}
		}
		else {
            if (GUI.Button(frame, _textureOff, new GUIStyle()))
			{
				_buttonHandle (this, _actionIndex);
			}			
		}
	}
}

/*
 * Base for a screen built from a fixed number of controls whose frames are given in a design
 * coordinate size and scaled to the real screen. The constructor turns the size string into a
 * scale factor. The Add methods then parse each control's frame string with that scale and store
 * the control in its slot. Button clicks from every control arrive at the virtual handleButton,
 * which subclasses override to ask the scene delegate for another scene.
 */
using System;
using UnityEngine;

public class kSceneData
{
	protected kSceneType _type;
	protected kControl[] _controls;
	
	protected Size _size;
	protected float _scale;
	protected Vector2 _scaleOffset;
	
	protected kButtonDelegate _delegate;
	protected kSceneDelegate _handleSceneDelegate;
	
	protected Vector2 _offset;

	public kSceneData ()
	{
		throw new System.ArgumentException ("Doesn't support this method");
	}

	public kSceneData (int numberOfControl, string size)
	{
		_controls = new kControl[numberOfControl];
		
		// The delegate binds to the virtual handleButton, so clicks reach a subclass override. It
		// must exist before any Add method passes it to a button.
		_delegate = new kButtonDelegate (handleButton);
		
		convertSize (size);
	}

	public kSceneType Type
	{
		get{ return _type; }
		set{ _type = value; }
	}
	
	public Vector2 Offset
	{
	  get{ return _offset; }
	  // Setting Offset redraws immediately, shifting every control by the new offset.
	  set{ _offset = value; OnGUI(); }
	}
	
	public Size Size
	{
		get{ return _size; }
		set{ 
			_size = value;
			float screenWidth = Screen.width;
			float screenHeight = Screen.height;
			
			float ratioW = screenWidth / _size.width;
			float ratioH = screenHeight / _size.height;
			
			// The smaller ratio keeps the whole design area on screen. A 720x1280 design on a
			// 1080x1800 screen gives ratios 1.5 and 1.40625, so the scale is 1.40625 and the size
			// is widened to 768x1280 to cover the screen.
			_scale = Mathf.Min(ratioW, ratioH);
			
			_size.width = screenWidth / _scale;
			_size.height = screenHeight / _scale;
			
			_scaleOffset.x = (screenWidth - _size.width * _scale) / 2;
			_scaleOffset.y = (screenHeight - _size.height * _scale) / 2;
		}
	}
	
	public kControl AddControl (int index,
	                            kControlType type,
	                            string filename,
	                            string frame,
	                            int actionIndex)
	{
		throw new System.ArgumentException ("Out of bounds");
	}
	
	public kImage AddImage (int index,
	                        kControlType type,
	                        string filename,
	                        string frame,
	                        int actionIndex)
	{
		if (index > _controls.Length)
			throw new System.ArgumentException ("Out of bounds");
		
		kImage control = new kImage (filename,
									convertFrame (frame), 
									actionIndex);
		_controls [index] = control;
		return control;
	}

	public kAnimationImage AddAnimationImage (int index,
	                        kControlType type,
	                        string arrayFilename,
	                        string frame,
	                        int actionIndex,
	                        float duration)
	{
		if (index > _controls.Length)
			throw new System.ArgumentException ("Out of bounds");
		
		kAnimationImage control = new kAnimationImage (arrayFilename,
														convertFrame (frame),
														actionIndex,
														duration);
		_controls [index] = control;
		return control;
	}
	
	public kButton AddButton (int index,
	                          kControlType type,
	                          string filename,
	                          string frame,
	                          int actionIndex)
	{
		if (index > _controls.Length)
			throw new System.ArgumentException ("Out of bounds");
		
		kButton control = new kButton (filename,
									   convertFrame (frame), 
									   actionIndex, 
									   _delegate);
		_controls [index] = control;
		return control;
	}
	
	public kSwitchButton AddSwitchButton (int index,
                          kControlType type,
                          string onFilename,
                          string offFilename,
                          string frame,
                          int actionIndex)
	{
		if (index > _controls.Length)
			throw new System.ArgumentException ("Out of bounds");
		
		kSwitchButton control = new kSwitchButton (onFilename,
													offFilename,
													convertFrame (frame), 
													actionIndex, 
													_delegate);
		_controls [index] = control;
		return control;
	}
	
	/// <summary>
	/// Every slot up to the control count must be filled before drawing, because each element's
	/// render is called without a null check.
	/// </summary>
	virtual public void OnGUI ()
	{
		int len = _controls.Length;
		for (int i = 0; i < len; i++)
		{
			_controls [i].render (_offset);
		}
	}
	
	public void setDelegate(kSceneDelegate nDelegate) 
	{
		_handleSceneDelegate = nDelegate;
	}
	
	virtual protected void handleButton (kControl sender, int actionIndex)
	{
		Debug.Log ("This method need override");
	}

	protected void convertSize(string strSize) 
	{
		string[] tmpArray = strSize.Split(',');
		// A string without exactly two fields leaves Size unset, so _scale stays 0 and every
		// converted frame has zero size.
		if (tmpArray.Length != 2)
			return;
		
		Size tmpSize = new Size();
		// A first field of "*" uses the screen size itself, which gives a scale of 1.
		if (tmpArray[0] == "*")
		{
			tmpSize.width = Screen.width;
			tmpSize.height = Screen.height;
		}
		else {
			tmpSize.width = float.Parse(tmpArray[0]);
			tmpSize.height = float.Parse(tmpArray[1]);
		}
		
		Size = tmpSize;
	}
	
	protected Rect convertFrame(string rect) {
		string[] frames = rect.Split(',');
		Rect frame = new Rect();
		if (frames.Length == 4)
		{
			// With a scale of 1.5, "100,200,50,60" becomes x 150, y 300, width 75, height 90
			// before the offset is added. Any other field count returns an empty Rect.
			frame.x = float.Parse(frames[0]) * _scale + _scaleOffset.x;
			frame.y = float.Parse(frames[1]) * _scale + _scaleOffset.y;
			frame.width = float.Parse(frames[2]) * _scale;
			frame.height = float.Parse(frames[3]) * _scale;
		}
		
		return frame;
	}
}

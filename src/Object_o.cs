/*
 * A Unity component for one room object. It draws the object as a textured quad, either from a
 * single sprite or from a View, moves it along a list of points and animates it on a fixed tick in
 * UpdateView. It also hit-tests the mouse against opaque pixels and saves or restores its state as
 * a dictionary of strings. Most public setters only queue a named event with ScriptManager, and
 * the List<string> overload of the same name applies the values. The object's Y is kept negated in
 * the transform. DirtyStart has to run before UpdateView or mouseOver, because it fills _tex and
 * the quad buffers they read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Holds information about an object.
/// </summary>
public class Object_o : BaseObjectClass
{
	public string Description; // The description of the object.
	/// <summary>
	/// Sprite index passed to SpriteManager.getTexture; the Graphic property reads it back.
	/// </summary>
	public int Image;
	public bool UseRoomAreaScaling;
	public bool BaselineOverridden;
	public int Id;
	public string Name;
	/// <summary>
	/// World placement used by DirtyStart unless loadNow already restored a position; StartY is
	/// also the default baseline.
	/// </summary>
	public int StartX;
	public int StartY;
	
	// Animation
	public bool Animating;
		
	/// <summary>
	/// Repeat and direction are stored as Animate received them; this class does not interpret
	/// them.
	/// </summary>
	public int AnimationRepeat;
	public int AnimationDirection;
		
	public int AnimationLoopID;
		
	/// <summary>
	/// Seconds per animation step once DirtyStart or Animate has scaled it by MainScript.basicTick.
	/// </summary>
	public float AnimationDelay;
		
	/// <summary>
	/// Refreshed from the view on every UpdateView and added to AnimationDelay to get the wait for
	/// the current frame.
	/// </summary>
	public float currentFrameAnimationDelay;
	public int frame;

	public bool Clickable;
	
	/// <summary>
	/// Quad for the static sprite, as four corners, their texture coordinates and two triangles;
	/// the view path uses the View's own arrays instead.
	/// </summary>
	private UnityEngine.Vector3[] _vertices = new UnityEngine.Vector3[4];
	private UnityEngine.Vector2[] _uvs = new UnityEngine.Vector2[4];
	private int[] _indices = new int[6];
	
	/// <summary>
	/// When non-null, the mesh, texture and pixel hit-test all come from this View rather than from
	/// _tex.
	/// </summary>
	public View _view;
	
	private SpriteManager.Sprite_And_XY _tex;

	private UnityEngine.TextAsset t;
	private string[] strCheck;
	/// <summary>
	/// Sprite size in pixels, which can be smaller than the texture that holds it.
	/// </summary>
	private int _realWidth, _realHeight;
	public bool _needsGetPixel;
	/// <summary>
	/// Makes mouseOver accept any point inside the bounding box, without checking pixels.
	/// </summary>
	public bool _useWholeImageAsHotspot = false;
	public int _Baseline;
	public bool _ManualScaling; // Manual Scaling
	public bool _Visible;
	public int _Scaling; // Scaling..
	public float _Transparency;
	public bool _IgnoreWalkbehinds; // Ignore the Z buffer thingy
		
	public int _Graphic;
	
	// Pathfinding information
	private bool _move;
	/// <summary>
	/// Index into whichever route list is being followed: _route is used first, otherwise
	/// _altroute, which Move fills with points whose y is already negated.
	/// </summary>
	private int _currentNode;
	private List<PathNode> _route = new List<PathNode>();
	private List<UnityEngine.Vector2> _altroute = new List<UnityEngine.Vector2>();

	/// <summary>
	/// Number of route points skipped per tick, so speed 3 from point 0 visits points 0, 3, 6 and
	/// so on.
	/// </summary>
	private int _speed = 1;
	/// <summary>
	/// Set by Animate and cleared by updateViewView once no view is left.
	/// </summary>
	private bool _useView;

	// Animation Update Variables
	private float _tick;
	public Cursor.Appearance cursorAppearance = Cursor.Appearance.DEFAULT_CURSOR;
	
	/// <summary>
	/// Set by loadNow so that DirtyStart keeps the restored position instead of going back to
	/// StartX/StartY.
	/// </summary>
	private bool loaded = false;
	/// <summary>
	/// Makes the _Y setter write the local position instead of the world position.
	/// </summary>
	public bool objectOfRoom22;
	public int realBaseline;
	
	/// <summary>
	/// Writes the transform directly, bypassing the script queue; the getter truncates the float
	/// position.
	/// </summary>
	public int _X 
	{
		get
		{
			return (int)transform.position.x;
		}
		set
		{
			transform.position = new Vector3(value, transform.position.y, transform.position.z);
		}
	}
	/// <summary>
	/// Game Y grows downward while Unity's y grows upward, so Y 134 is stored as -134 and read back
	/// as 134.
	/// </summary>
	public int _Y 
	{
		get
		{
			return (int)transform.position.y * -1;
		}
		set
		{
			if (!objectOfRoom22)
				transform.position = new Vector3(transform.position.x, value * -1, transform.position.z);
			else 
				transform.localPosition = new Vector3(transform.position.x, value * -1, transform.position.z);
		}
	}
	
	/// <summary>
	/// These getters return current values, but the setters only queue an event, so a read made
	/// just after a set returns the old value until ScriptManager runs that event.
	/// </summary>
	public bool Visible
	{
		get { return _Visible; }
		set { SetVisible(value); }
	}
	
	public bool IgnoreWalkbehinds
	{
		get { return _IgnoreWalkbehinds; }
		set { SetIgnoreWalkbehinds(value); }
	}
	
	public int X
	{
		get { return _X; }
		set { SetPositionX(value); }
	}
	
	public int Y
	{
		get { return _Y; }
		set { SetPositionY(value); }
	}
	
	public int Graphic
	{
		get { return Image; }
		set { SetGraphic(value); }
	}
	
	public float Transparency
	{
		get { return _Transparency; }
		set { SetTransparency(value); }
	}
	
	/// <summary>
	/// Write-only relative moves: the queued SetPX or SetPY adds the value to the current position.
	/// </summary>
	public int PX 
	{
		set { SetPX(value); }
	}
	public int PY
	{ 
		set { SetPY(value); }
	}
	
	public bool ManualScaling
	{
		get { return _ManualScaling; }
		set { SetManualScale(value); }
	}
	
	public int Scaling
	{
		get { return _Scaling; }
		set { SetScaling(value); }
	}
	
	public int Baseline
	{
		get
		{
			return _Baseline;
		}
		set
		{
			SetBaseline(value);
		}
	}

	/// <summary>
	/// One-time setup: it names and tags the object, places it, builds the quad from the sprite and
	/// turns AnimationDelay into seconds.
	/// </summary>
	public void DirtyStart ()
	{
		Name = gameObject.name;
					
		tag = "object";
		
		if (!loaded)
		{
			// z of -10 is the depth every object starts at; only x and the negated y come from its
			// data.
			transform.position = new Vector3 (StartX, StartY * -1, -10f);
		}
		if (!BaselineOverridden)
		{
			// Without an explicit baseline, the object's start Y serves as its baseline.
			_Baseline = StartY;
		}
					
		// Grab sprite information
		_tex = SpriteManager.getTexture (Image);
		
		_realWidth = _tex._x;
		_realHeight = _tex._y;
		
		// Create Sprite and set up Quad mesh
		float x_0 = 0;
		// The quad spans (0,0) to (width,height) in local units, so one unit equals one pixel and
		// the origin is the sprite's bottom-left corner.
		float x_1 = _realWidth;
		float y_0 = _realHeight;
		float y_1 = 0;
		
		_vertices [0] = new Vector3 (x_0, y_0);
		_vertices [1] = new Vector3 (x_1, y_0);
		_vertices [2] = new Vector3 (x_1, y_1);
		_vertices [3] = new Vector3 (x_0, y_1);
		
		// The UVs crop to the sprite's part of the texture: a 40x30 sprite in a 64x32 texture
		// gives offsets of 0.625 and 0.9375.
		float uvOffsetX = (float)_realWidth / _tex._tex.width;
		float uvOffsetY = (float)_realHeight / _tex._tex.height;
				
		_uvs [0] = new Vector2 (0f, uvOffsetY);
		_uvs [1] = new Vector2 (uvOffsetX, uvOffsetY);
		_uvs [2] = new Vector2 (uvOffsetX, 0f);
		_uvs [3] = new Vector2 (0f, 0f);
		
		// Two triangles, 0-1-2 and 0-2-3, cover the quad.
		_indices [0] = 0;
		_indices [1] = 1; 
		_indices [2] = 2;
		_indices [3] = 0;
		_indices [4] = 2;
		_indices [5] = 3;

		// MeshFilter.mesh gives this renderer its own mesh instance, so the edits below don't
		// change other objects' meshes.
		Mesh m = GetComponent<MeshFilter> ().mesh;
		m.vertices = _vertices;
		m.triangles = _indices;
		m.uv = _uvs;
		
		(GetComponent<MeshRenderer> () as Renderer).material.mainTexture = _tex._tex;

		if (!_Visible)
			(GetComponent<MeshRenderer>() as Renderer).enabled = false;
		
		// A whole-number delay counts ticks, so 4 becomes 4 * basicTick. Zero also passes this
		// test and becomes 0, which the next check raises to one tick.
		if (AnimationDelay % 1 == 0)
			AnimationDelay *= MainScript.basicTick;
		
		if (AnimationDelay == 0f)
			AnimationDelay = 1 * MainScript.basicTick;
	}
	
	// Only update the mesh if something is actually happening.
	public void UpdateView()
	{
		// With vsync on, real frame time accumulates; otherwise each call counts as exactly one
		// tick.
		if (MainScript.instance.vsync)
		{
			_tick += MainScript._dt;
		}
		else
		{
			_tick += MainScript.basicTick;
		}
		
		float minimumTick;
		
		// Without a view, the object refreshes every tick; with one, it waits AnimationDelay plus
		// the current frame's own delay.
		if (_view == null)
			minimumTick = MainScript.basicTick;
		else
		{
			currentFrameAnimationDelay = _view.getCurrentFrameAnimationDelay();
			
			minimumTick = AnimationDelay + currentFrameAnimationDelay;
		}
		
		// While the script manager is skipping, every call refreshes, whatever the tick.
		if (_tick >= (minimumTick) || ScriptManager._sm._skip)
		{
			// A transparency of 100 means fully transparent, so the object is hidden just as when
			// it is invisible.
			if (Visible && Transparency != 100)
			{
				// Move
				if (_move)
				{
					if (_route.Count != 0)
					{
						// The object takes the current point before the index moves on, so the
						// first point is shown on the first refresh.
						_X = (int) _route[_currentNode].Position.x;
						_Y = (int) _route[_currentNode].Position.y * -1;
						if (ScriptManager._sm._skip)
						{
							// Skipping pushes the index past the end so the branch below snaps the
							// object to the last point at once.
							_currentNode = _route.Count;
						}
						_currentNode += _speed;
					
						// When the index runs off the end, the object snaps to the last point, the
						// route is reset, and the blocking Move for this object's name is
						// released.
						if (_route.Count <= _currentNode)
						{
							_X = (int) _route[_route.Count-1].Position.x;
							_Y = (int) _route[_route.Count-1].Position.y * -1;
							_move = false;
							_route.Clear();
							_currentNode = 0;
							ScriptManager._sm.stopBlocking(name);
						}
					}
					else if (_altroute.Count != 0)
					{
						// _altroute holds y negated, so multiplying by -1 again gives back the
						// game Y that the setter expects.
						_X = (int) _altroute[_currentNode].x;
						_Y = (int) _altroute[_currentNode].y * -1;
						if (ScriptManager._sm._skip)
						{
							_currentNode = _altroute.Count;
						}
						_currentNode += _speed;
					
						if (_altroute.Count <= _currentNode)
						{
							_X = (int) _altroute[_altroute.Count-1].x;
							_Y = (int) _altroute[_altroute.Count-1].y * -1;
							_move = false;
							_altroute.Clear();
							_currentNode = 0;
							ScriptManager._sm.stopBlocking(name);
						}
					}
					else
					{
						Debug.LogError("NO PATHFINDING ROUTE AVAILABLE");
					}
				}
				
				(GetComponent<MeshRenderer>() as Renderer).enabled = true;
				(GetComponent<MeshRenderer>() as Renderer).material.SetFloat("_Alpha", 1-(Transparency * 0.01f));
				updateViewView();
			}
			else
			{
				(GetComponent<MeshRenderer>() as Renderer).enabled = false;
			}
		
			// Leftover time past minimumTick is dropped, not carried into the next wait.
			_tick = 0;
		}
	} 
	
	/// <summary>
	/// Pushes the current look into the mesh: the view's current frame if there is a view, or else
	/// the static sprite quad.
	/// </summary>
	public void updateViewView()
	{
		// Animate
		
		if (_view == null && _useView)
		{
			_useView = false;
		}
		if (_view != null)
		{
			// UpdateCall has to run first, because the vertices, indices, UVs, frame and texture
			// read next all come from the view afterward.
			_view.UpdateCall(gameObject);
			
			Mesh m = GetComponent<MeshFilter>().mesh;
			
			m.vertices = _view.vertices;
			m.triangles = _view.indices;
			m.uv = _view.uvs;
			
			Frame currentFrame = _view.getFrame();

			// Called on every refresh that has a view.
			currentFrame.PlaySound();

			(GetComponent<MeshRenderer>() as Renderer).material.mainTexture = _view.getTexture();	
		}
		else
		{
			// The UVs are rebuilt from _tex here so that a sprite swapped by SetGraphic shows with
			// its own crop.
			Mesh m = GetComponent<MeshFilter>().mesh;
			m.vertices = _vertices;
			m.triangles = _indices;

			_realWidth = _tex._x;
			_realHeight = _tex._y;
			
			float uvOffsetX = (float)_realWidth / _tex._tex.width;
			float uvOffsetY = (float)_realHeight / _tex._tex.height;
			
			_uvs [0] = new Vector2 (0f, uvOffsetY);
			_uvs [1] = new Vector2 (uvOffsetX, uvOffsetY);
			_uvs [2] = new Vector2 (uvOffsetX, 0f);
			_uvs [3] = new Vector2 (0f, 0f);
			
			m.uv = _uvs;
			
			(GetComponent<MeshRenderer>() as Renderer).material.mainTexture = _tex._tex;
		}
	}
	
	/// <summary>
	/// Tests a point in world space, with y negated like the transform, against the quad. Strict
	/// comparisons leave the box's edges out. With the object at (100,-150) and a 20x30 sprite, the
	/// point (105,-140) falls inside and checks texel (5,10).
	/// </summary>
	public bool mouseOver(UnityEngine.Vector3 vec)
	{
		if (!Clickable)
			return false;
		
		if (!Visible)
			return false;
				
		if (transform.position.y < vec.y)
		{
			if (transform.position.y + _vertices[0].y > vec.y)
			{
				if (transform.position.x + _vertices[1].x > vec.x)
				{
					if (transform.position.x < vec.x)
					{
						if (_useWholeImageAsHotspot) 
							return true;
						
						// Offsets are counted from the quad's bottom-left origin, which is where
						// UV (0,0) sits, so they index the texture's pixels directly.
						int element = (int)(vec.x - transform.position.x);
                        int line = (int)(vec.y - transform.position.y);

						if (_view == null)
						{
							// Only a texel exactly equal to Color.clear misses; a partly
							// transparent pixel still counts as a hit.
							if (_tex._tex.GetPixel(element,line) != Color.clear)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
						else
						{
							return _view.getPixel(element, line);
						}
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Gets a value indicating whether this <see cref="Object_o"/> is mouse over.
	/// </summary>
	/// <value>
	/// <c>true</c> if mouse over; otherwise, <c>false</c>.
	/// </value>
	public bool mouseOver22(UnityEngine.Vector3 vec)
	{
		// Same test as mouseOver, except that it never takes the whole-image hotspot shortcut.
		if (!Clickable)
			return false;
		
		if (!Visible)
			return false;
		
		if (transform.position.y < vec.y)
		{
			if (transform.position.y + _vertices[0].y > vec.y)
			{
				if (transform.position.x + _vertices[1].x > vec.x)
				{
					if (transform.position.x < vec.x)
					{
						int element = (int)(vec.x - transform.position.x);
                        int line = (int)(vec.y - transform.position.y);

						if (_view == null)
						{
							if (_tex._tex.GetPixel(element,line) != Color.clear)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
						else
						{
							return _view.getPixel(element, line);
						}
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Applies a queued SetGraphic: it stops animating, drops the view and rebuilds the quad
	/// buffers. The mesh itself picks them up on the next updateViewView.
	/// </summary>
	public void SetGraphic(List<string> prams)
	{
		Animating =false;
		
		Image = int.Parse(prams[0]);		
		_tex = SpriteManager.getTexture (Image);
		_view = null;
		
		_realWidth = _tex._x;
		_realHeight = _tex._y;
		
		// Create Sprite and set up Quad mesh
		float x_0 = 0;
		float x_1 = _realWidth;
		float y_0 = _realHeight;
		float y_1 = 0;
		
		_vertices [0] = new Vector3 (x_0, y_0);
		_vertices [1] = new Vector3 (x_1, y_0);
		_vertices [2] = new Vector3 (x_1, y_1);
		_vertices [3] = new Vector3 (x_0, y_1);
		
		float uvOffsetX = (float)_realWidth / _tex._tex.width;
		float uvOffsetY = (float)_realHeight / _tex._tex.height;
				
		_uvs [0] = new Vector2 (0f, uvOffsetY);
		_uvs [1] = new Vector2 (uvOffsetX, uvOffsetY);
		_uvs [2] = new Vector2 (uvOffsetX, 0f);
		_uvs [3] = new Vector2 (0f, 0f);
		
		_indices [0] = 0;
		_indices [1] = 1; 
		_indices [2] = 2;
		_indices [3] = 0;
		_indices [4] = 2;
		_indices [5] = 3;
	}
	/// <summary>
	/// Queues the change as strings; SetGraphic(List&lt;string&gt;) parses and applies it.
	/// </summary>
	public void SetGraphic(int id)
	{
		List<string> prams = new List<string>();
		prams.Add(id.ToString());
		
		ScriptManager._sm.addScriptEvent ("SetGraphic", name, prams);
	}

	/// <summary>
	/// The parameters are a view ID, then an optional loop and an optional frame. Loop and frame
	/// are stored before the view is looked up, and the mesh is refreshed at once.
	/// </summary>
	public void SetView(List<string> prams)
	{
		int viewId = int.Parse(prams[0]);
		if (prams.Count > 1)
		{
			int loop = int.Parse(prams[1]);
			AnimationLoopID = loop;
		}
		
		if (prams.Count > 2)
		{
			int f = int.Parse(prams[2]);
			frame = f;
		}
		
		_view = GameObject.Find("Views").GetComponent<Views>().getView(viewId);

		updateViewView();
	}

	public void SetView(int viewId)
	{
		List<string> prams = new List<string>();
		prams.Add(viewId.ToString());

		ScriptManager._sm.addScriptEvent ("SetView", name, prams);
	}

	public void SetView(int view, int loop)
	{
		List<string> prams = new List<string>();
		prams.Add(view.ToString());
		prams.Add(loop.ToString());

		ScriptManager._sm.addScriptEvent ("SetView", name, prams);
	}

	public void SetView(int view, int loop, int frame)
	{
		List<string> prams = new List<string>();
		prams.Add(view.ToString());
		prams.Add(loop.ToString());
		prams.Add(frame.ToString());

		ScriptManager._sm.addScriptEvent ("SetView", name, prams);
	}
	
	/// <summary>
	/// The name is resolved to a numeric ID when this is called, so the queued event carries the
	/// number.
	/// </summary>
	public void SetView(string viewName)
	{
		List<string> prams = new List<string>();
		prams.Add(GameObject.Find("Views").GetComponent<Views>().getView(viewName).ID.ToString());

		ScriptManager._sm.addScriptEvent("SetView", name, prams);
	}
	
	public void SetView(View v)
	{
		List<string> prams = new List<string>();
		prams.Add(v.ID.ToString());

		ScriptManager._sm.addScriptEvent("SetView", name, prams);
	}
	
	public void SetView(View v, int loop)
	{
		List<string> prams = new List<string>();
		prams.Add(v.ID.ToString());
		prams.Add(loop.ToString());

		ScriptManager._sm.addScriptEvent("SetView", name, prams);
	}
	
	public void SetView(View v, int loop, int frame)
	{
		List<string> prams = new List<string>();
		prams.Add(v.ID.ToString());
		prams.Add(loop.ToString());
		prams.Add(frame.ToString());

		ScriptManager._sm.addScriptEvent("SetView", name, prams);
	}
	
	/// <summary>
	/// Bypasses the queue and leaves the mesh untouched until the next refresh.
	/// </summary>
	public void SetViewInstantly(int viewID)
	{
		_view = GameObject.Find("Views").GetComponent<Views>().getView(viewID);
	}
	
	/// <summary>
	/// The parameters are a loop, a delay in ticks, then an optional repeat and an optional
	/// direction. A delay of 5 becomes 5 * basicTick seconds. Visibility is set without touching
	/// the renderer; UpdateView turns it on.
	/// </summary>
	public void Animate(List<string> prams)
	{
		_Visible = true;
		int loop = int.Parse(prams[0]);
		float delay = int.Parse(prams[1]) * MainScript.basicTick;
			
		_useView = true;
		frame = 0;
		
		Animating = true;
		
		AnimationLoopID = loop;
		AnimationDelay = delay;
		
		if (prams.Count > 2)
		{
			int repeat = int.Parse(prams[2]);
			AnimationRepeat = repeat;
		}
		if (prams.Count > 3)
		{
			int direction = int.Parse(prams[3]);
			AnimationDirection = direction;
		}
		
		updateViewView();
	}
	
	public void Animate(int loop, int delay)
	{
		List<string> prams = new List<string>();
		prams.Add(loop.ToString());
		prams.Add(delay.ToString());

		ScriptManager._sm.addScriptEvent("Animate", name, prams);
	}

	/// <summary>
	/// A blockingStyle of 0 queues a blocking event; any other value queues a non-blocking one.
	/// </summary>
	public void Animate(int loop, int delay, int blockingStyle)
	{
		List<string> prams = new List<string>();
		prams.Add(loop.ToString());
		prams.Add(delay.ToString());
		switch(blockingStyle)
		{
		case 0:
			ScriptManager._sm.addScriptEvent ("Animate", name, prams, true);
			break;
		default:
			ScriptManager._sm.addScriptEvent ("Animate", name, prams, false);
			break;
		}
	}
	
	public void Animate(int loop, int delay, int repeatStyle, int blockingStyle)
	{
		List<string> prams = new List<string>();
		prams.Add(loop.ToString());
		prams.Add(delay.ToString());
		prams.Add(repeatStyle.ToString());
		switch(blockingStyle)
		{
		case 0:
			ScriptManager._sm.addScriptEvent ("Animate", name, prams, true);
			break;
		default:
			ScriptManager._sm.addScriptEvent ("Animate", name, prams, false);
			break;
		}
	}

	/// <summary>
	/// List order is loop, delay, repeat, direction; blockingStyle only chooses how the event is
	/// queued.
	/// </summary>
	public void Animate(int loop, int delay, int repeatStyle, int blockingStyle, int direction)
	{
		List<string> prams = new List<string>();
		prams.Add(loop.ToString());
		prams.Add(delay.ToString());
		prams.Add(repeatStyle.ToString());
		prams.Add(direction.ToString());
		switch (blockingStyle)
		{
		case 0:
			ScriptManager._sm.addScriptEvent ("Animate", name, prams, true);
			break;
		default:
			ScriptManager._sm.addScriptEvent ("Animate", name, prams, false);
			break;
		}
	}

	/// <summary>
	/// A transparency of 100 keeps the renderer off even when the object is set visible.
	/// </summary>
	public void SetVisible(List<string> prams)
	{
		_Visible = bool.Parse(prams[0]);
		if (!_Visible || _Transparency == 100)
		{
			(GetComponent<MeshRenderer>() as Renderer).enabled = false;
		}
		else
		{
			(GetComponent<MeshRenderer>() as Renderer).enabled = true;
		}
	}
	
	public void SetVisible(bool b)
	{
		List<string> prams = new List<string>();
		// bool.ToString gives "True" or "False", which bool.Parse reads back.
		prams.Add(b.ToString());

		ScriptManager._sm.addScriptEvent ("SetVisible", name, prams);
	}
	
	public void SetIgnoreWalkbehinds(List<string> prams)
	{
		_IgnoreWalkbehinds = bool.Parse(prams[0]);
	}
	
	public void SetIgnoreWalkbehinds(bool b)
	{
		List<string> prams = new List<string>();
		prams.Add(b.ToString());
		
		ScriptManager._sm.addScriptEvent ("SetIgnoreWalkbehinds", name, prams);
	}
	
	public void SetPositionX(List<string> prams)
	{
		_X = int.Parse(prams[0]);
	}
	
	public void SetPositionX(int dx)
	{
		List<string> prams = new List<string>();
		prams.Add(dx.ToString());
		
		ScriptManager._sm.addScriptEvent ("SetPositionX", name, prams);
	}
	
	public void SetPositionY(List<string> prams)
	{
		_Y = int.Parse(prams[0]);
	}
	
	public void SetPositionY(int dy)
	{
		List<string> prams = new List<string>();
		prams.Add(dy.ToString());

		ScriptManager._sm.addScriptEvent ("SetPositionY", name, prams);
	}
	
	/// <summary>
	/// Builds _altroute toward the target from indexes 0 and 1 of the parameters, then takes the
	/// speed from index 2. On the same row it steps one pixel at a time, so from X 10 to 13 it adds
	/// points at 10, 11, 12 and 13. Otherwise it takes unit steps along the line: from (10,20) to
	/// (10,23) it adds y 21 and 22, then the end point.
	/// </summary>
	public void Move(List<string> prams)
	{
		if (_Y == int.Parse(prams[1])) // simple calculation
		{
			int xPos = 0;
			int multiplier = 0;
			
			if (int.Parse(prams[0]) > _X)
			{
				multiplier = 1;
			}
			else if (int.Parse(prams[0]) < _X)
			{
				multiplier = -1;
			}
			
			// When the target X equals _X the multiplier stays 0, the loop is skipped and only the
			// end point is added.
			while(_X + xPos != int.Parse(prams[0]))
			{
				_altroute.Add(new UnityEngine.Vector2(_X + xPos, _Y * -1));
				xPos += multiplier;
			}
			_altroute.Add(new UnityEngine.Vector2(int.Parse(prams[0]), _Y * -1));
		}
		else // vector math required.
		{
			int x = int.Parse(prams[0]);
			int y = int.Parse(prams[1]);
			
			UnityEngine.Vector2 end = new UnityEngine.Vector2(x,y);
			UnityEngine.Vector2 start = new UnityEngine.Vector2(_X, _Y);
			
			UnityEngine.Vector2 vector = end - start;
			
			UnityEngine.Vector2 pos = start + vector.normalized;

			while(UnityEngine.Vector2.Distance(pos, end) > 1)
			{
				_altroute.Add(new UnityEngine.Vector2(pos.x, pos.y * -1));
				pos += vector.normalized;
			}
			_altroute.Add(new UnityEngine.Vector2(end.x, end.y * -1));
		}
		
		_speed = int.Parse(prams[2]);
		_move = true;
	}
	
	/// <summary>
	/// walkingStyle goes into the list as the fourth value; blocking 0 queues a blocking Move that
	/// UpdateView releases on arrival.
	/// </summary>
	public void Move(int dx, int dy, int speed, int blocking, int walkingStyle)
	{
		List<string> prams = new List<string>();
		prams.Add(dx.ToString());
		prams.Add(dy.ToString());
		prams.Add(speed.ToString());
		prams.Add(walkingStyle.ToString());
		switch(blocking)
		{
		case 0:
			ScriptManager._sm.addScriptEvent ("Move", name, prams, true);
			break;
		default:
			ScriptManager._sm.addScriptEvent ("Move", name, prams, false);
			break;	
		}
	}
	
	public void Tint(int red, int green, int blue, int saturation, int luminance)
	{
	}
	
	/// <summary>
	/// Only turns off clicks; the object stays drawn.
	/// </summary>
	public void MergeIntoBackground()
	{
		Clickable = false;
	}
	
	/// <summary>
	/// Stored as given, a percentage where 100 hides the object; UpdateView applies it on the next
	/// refresh.
	/// </summary>
	public void SetTransparency(List<string> prams)
	{
		_Transparency = float.Parse(prams[0]);
	}

	public void SetTransparency(float transparency)
	{
		List<string> prams = new List<string>();
		prams.Add(transparency.ToString());
		
		ScriptManager._sm.addScriptEvent ("SetTransparency", name, prams);
	}

	/// <summary>
	/// Relative move applied directly to the transform.
	/// </summary>
	public void SetPX(List<string> prams)
	{
		_X = _X + int.Parse(prams[0]);
	}

	public void SetPX(int val)
	{
		List<string> prams = new List<string>();
		prams.Add(val.ToString());

		ScriptManager._sm.addScriptEvent ("SetPX", name, prams);
	}
	
	public void SetPY(List<string> prams)
	{
		_Y = _Y + int.Parse(prams[0]);
	}
	
	public void SetPY(int val)
	{
		List<string> prams = new List<string>();
		prams.Add(val.ToString());
		
		ScriptManager._sm.addScriptEvent ("SetPY", name, prams);
	}
	
	/// <summary>
	/// Reached through the ManualScaling, Scaling and Baseline properties; these are always queued
	/// as non-blocking.
	/// </summary>
	private void SetManualScale(List<string> prams)
	{
		_ManualScaling = bool.Parse(prams[0]);
	}
	
	private void SetManualScale(bool val)
	{
		List<string> prams = new List<string>();
		prams.Add(val.ToString());
		
		ScriptManager._sm.addScriptEvent ("SetManualScale", name, prams, false);
	}
	
	private void SetScaling(List<string> prams)
	{
		_Scaling = int.Parse(prams[0]);
	}
	
	private void SetScaling(int val)
	{
		List<string> prams = new List<string>();
		prams.Add(val.ToString());
		
		ScriptManager._sm.addScriptEvent ("SetScaling", name, prams, false);
	}
	
	private void SetBaseline(List<string> prams)
	{
		_Baseline = int.Parse(prams[0]);
	}
	
	private void SetBaseline(int val)
	{
		List<string> prams = new List<string>();
		prams.Add(val.ToString());
		
		ScriptManager._sm.addScriptEvent ("SetBaseline", name, prams, false);
	}
	
	/// <summary>
	/// Every value is stored as a string under a key that loadNow reads back. The view is stored by
	/// its ID, with -1 meaning no view.
	/// </summary>
	public Dictionary<string, object> saveNow()
	{
		Dictionary<string, object> _members = new Dictionary<string, object>();
		_members.Add("Name", Name);
		_members.Add("Id", Id.ToString());
        _members.Add("UseRoomAreaScaling", UseRoomAreaScaling.ToString());
        _members.Add("BaselineOverridden", BaselineOverridden.ToString());
        _members.Add("Animating", Animating.ToString());
        _members.Add("AnimationRepeat", AnimationRepeat.ToString());
        _members.Add("AnimationLoopID", AnimationLoopID.ToString());
        _members.Add("AnimationDelay", AnimationDelay.ToString());
        _members.Add("AnimationDirection", AnimationDirection.ToString());
        _members.Add("Description", Description.ToString());
        _members.Add("Baseline", _Baseline.ToString());
        _members.Add("Clickable", Clickable.ToString());
        _members.Add("frame", frame.ToString());
        _members.Add("currentFrameAnimationDelay", currentFrameAnimationDelay.ToString());
        _members.Add("Image", Image.ToString());
        _members.Add("Transparency", Transparency.ToString());
        _members.Add("Visible", _Visible.ToString());
        _members.Add("StartX", StartX.ToString());
        _members.Add("StartY", StartY.ToString());
        _members.Add("_move", _move.ToString());
		
        _members.Add("_speed", _speed.ToString());
		
        _members.Add("_currentNode", _currentNode.ToString());
		
        _members.Add("_useView", _useView.ToString());
        _members.Add("_tick", _tick.ToString());

        _members.Add("_realWidth", _realWidth.ToString());
        _members.Add("_realHeight", _realHeight.ToString());

        _members.Add("_X", _X.ToString());
        _members.Add("_Y", _Y.ToString());

        _members.Add("_ManualScaling", _ManualScaling.ToString());

        _members.Add("_Scaling", _Scaling.ToString());

        _members.Add("_IgnoreWalkbehinds",_IgnoreWalkbehinds.ToString());

        _members.Add("objectOfRoom22",objectOfRoom22.ToString());
		
        if (_view != null)
        {
			_members.Add("_view", _view.ID.ToString());
        }
        else
        {
			_members.Add("_view", "-1");
        }
		
		return _members;
	}
	
/// <summary>
/// Expects the string values written by saveNow. Only UnityException is caught here, so a missing
/// key or a value that fails to parse propagates to the caller.
/// </summary>
public void loadNow(Dictionary<string, object> data)
	{
		try
		{
			// Sets the GameObject's name; DirtyStart later copies it into Name.
			name = data["Name"] as string;
			Description = data["Description"] as string;

			Animating = bool.Parse(data["Animating"] as string);
			UseRoomAreaScaling = bool.Parse(data["UseRoomAreaScaling"] as string);
			BaselineOverridden = bool.Parse(data["BaselineOverridden"] as string);
			Clickable = bool.Parse(data["Clickable"] as string);
			
			Id = int.Parse(data["Id"] as string);
			AnimationRepeat = int.Parse(data["AnimationRepeat"] as string);
			AnimationLoopID = int.Parse(data["AnimationLoopID"] as string);
			AnimationDelay = float.Parse(data["AnimationDelay"] as string);
			
			AnimationDirection = int.Parse(data["AnimationDirection"] as string);
			_Baseline = int.Parse(data["Baseline"] as string);
			frame = int.Parse(data["frame"] as string);
			currentFrameAnimationDelay = float.Parse(data["currentFrameAnimationDelay"] as string);
			Image = int.Parse(data["Image"] as string);
			// This goes through the Transparency property, so it queues a SetTransparency event
			// instead of assigning the value at once.
			Transparency = float.Parse(data["Transparency"] as string);
			_Visible = bool.Parse(data["Visible"] as string);
			StartX = int.Parse(data["StartX"] as string);
			StartY = int.Parse(data["StartY"] as string);
			_move = bool.Parse(data["_move"] as string);
			
			_speed = int.Parse(data["_speed"] as string);
			
			_currentNode = int.Parse(data["_currentNode"] as string);
			
			_useView = bool.Parse(data["_useView"] as string);
			_tick = float.Parse(data["_tick"] as string);

			_realWidth = int.Parse(data["_realWidth"] as string);
			_realHeight = int.Parse(data["_realHeight"] as string);

			// These write the transform directly, so the restored position applies immediately.
			_X = int.Parse(data["_X"] as string);
			_Y = int.Parse(data["_Y"] as string);

			_ManualScaling = bool.Parse(data["_ManualScaling"] as string);

			_Scaling = int.Parse(data["_Scaling"] as string);

			_IgnoreWalkbehinds = bool.Parse(data["_IgnoreWalkbehinds"] as string);
			objectOfRoom22 = bool.Parse(data["objectOfRoom22"] as string);
			
			int viewID = int.Parse(data["_view"] as string);

			// A negative ID means the object had no view when it was saved.
			if (viewID >= 0)
				_view = GameObject.Find("Views").GetComponent<Views>().getView(viewID);
			else
				_view = null;

			// Tells DirtyStart not to overwrite the position just restored.
			loaded = true;
		}
		catch (UnityException){}
	}
}

/*
 * Holds the sprite animation loops of one character or object and, on each UpdateCall, chooses a
 * loop, advances it and copies its mesh data into vertices, uvs and indices. DirtyStart must run
 * first, to fill the loop table from the eight direction fields and the optional extra loops.
 * Which loop is used comes from the parent's AnimationLoopID, read through Character, Object_o or
 * Object_Cursor, and the chosen ID is written back. LockView and SetFrame pin a Character to a
 * fixed loop. SetCurrentAnimation changes the facing loop, and when the facing is already right it
 * releases a blocking Face command at the head of the ScriptManager queue.
 */
using System.Collections.Generic;
using UnityEngine;

public class View : MonoBehaviour
{
	public string Name;
	public int ID;
	public SpriteAnimation Down, Left, Right, Up, DownRight, UpRight, DownLeft, UpLeft, Loop8, Loop9, Loop10, Loop11;
	
	/// <summary>
	/// Indexed by loop ID: 0 to 7 are Down, Left, Right, Up, DownRight, UpRight, DownLeft and
	/// UpLeft, and any extra loops follow from 8.
	/// </summary>
	public SpriteAnimation[] _animations = new SpriteAnimation[8];
	/// <summary>
	/// These are assigned from the current animation on every update, so they refer to that
	/// animation's arrays.
	/// </summary>
	public Vector3[] vertices = new Vector3[4];
	public Vector2[] uvs = new Vector2[4];
	public int[] indices = new int[6];
	
	private int _currentAnimation;
	/// <summary>
	/// Loop drawn while _lock is set, whatever the parent's AnimationLoopID says.
	/// </summary>
	public int _lockedAnimation;
	public bool _lock;
	
	public int currentAnimation
	{
		set
		{
			_currentAnimation = value;
		}
	}
	
	public void DirtyStart()
	{
		_currentAnimation = 0;
		_animations[0] = Down;
		_animations[1] = Left;
		_animations[2] = Right;
		_animations[3] = Up;
		_animations[4] = DownRight;
		_animations[5] = UpRight;
		_animations[6] = DownLeft;
		_animations[7] = UpLeft;
		
		// With Loop8 set, the eight directions are copied first and each further non-null loop is
		// appended; for example, Loop8 and Loop9 give a table of length 10.
		List<SpriteAnimation> builder = new List<SpriteAnimation>();
		if(Loop8 != null)
		{
			for(int i = 0; i < 8; ++i)
			{
				builder.Add(_animations[i]);
			}
			builder.Add(Loop8);
			_animations = builder.ToArray();
		}
		
		if(Loop9 != null)
		{
			builder.Add(Loop9);
			_animations = builder.ToArray();
		}
		
		if(Loop10 != null)
		{
			builder.Add(Loop10);
			_animations = builder.ToArray();
		}
		
		if(Loop11 != null)
		{
			builder.Add(Loop11);
			_animations = builder.ToArray();
		}
		
		// Null entries stay in the table; UpdateCall steps over them.
		for(int i = 0; i < _animations.Length; ++i)
		{
			if(_animations[i] != null)
			{
				_animations[i].DirtyStart();
			}
		}
	}
	
	public void UpdateCall(GameObject parent)
	{
		if(parent.GetComponent<Character>() != null)
		{
			Character obj = parent.GetComponent<Character>();
			// A Character whose _lockView is false clears the lock, even if LockView was called on
			// this view.
			if(obj._lockView == false)
			{
				// Let's release the lock if we're not locked!
				_lock = false;
			}
			
			if(_lock == false)
			{
				// If the character is not animating we update the animation id pased on their position and state
				if(obj.Animating == false)
				{
					// Let's set the animation to match the frame loop
					_currentAnimation = obj.AnimationLoopID;
					// An out-of-range ID falls back to loop 0.
					if(_animations.Length <= _currentAnimation)
					{
						_currentAnimation = 0;
					}
					
					// Searches forward with wrap-around for a non-null loop, at most Length steps;
					// for example, with 8 loops, ID 6 and loops 6 and 7 null, it lands on 0.
					int tries = 0;
					while(_animations[_currentAnimation] == null && tries++ < _animations.Length)
					{
						_currentAnimation++;
						
						if(_currentAnimation >= _animations.Length)
						{
							_currentAnimation = 0;
						}
					}
					
					if(_animations.Length <= _currentAnimation)
					{
						_currentAnimation = 0;
					}
					
					if(_animations[_currentAnimation] != null)
					{
						
						// When UpdateCall returns false it is called a second time in the same
						// update.
						if(_animations[_currentAnimation].UpdateCall(parent, this) == false)
						{
							_animations[_currentAnimation].UpdateCall(parent, this);
						}
						vertices = _animations[_currentAnimation].vertices;
						uvs = _animations[_currentAnimation].uvs;
						indices = _animations[_currentAnimation].indices;
					}
				}
				else // If we are animating update the animation id that was set by the controller script
				{
					// While the character is animating, the controller's ID is only range-checked;
					// there is no search for a non-null loop.
					_currentAnimation = obj.AnimationLoopID;
					if(_animations.Length <= _currentAnimation)
					{
						_currentAnimation = 0;
					}
					if(_animations[_currentAnimation] != null)
					{
						if(_animations[_currentAnimation].UpdateCall(parent, this) == false)
						{
							_animations[_currentAnimation].UpdateCall(parent, this);
						}
						vertices = _animations[_currentAnimation].vertices;
						uvs = _animations[_currentAnimation].uvs;
						indices = _animations[_currentAnimation].indices;
					}
				}
				// Writes the corrected ID back so the Character keeps the loop actually used.
				obj.AnimationLoopID = _currentAnimation;
			}
			else
			{
				// An out-of-range locked loop is only logged, not corrected.
				if(_animations.Length <= _lockedAnimation)
				{
					Debug.LogError("Invalid frame in lockviewframe");
				}
				if(_animations[_lockedAnimation] != null)
				{
					if(_animations[_lockedAnimation].UpdateCall(parent, this) == false)
					{
						_animations[_lockedAnimation].UpdateCall(parent, this);
					}
					vertices = _animations[_lockedAnimation].vertices;
					uvs = _animations[_lockedAnimation].uvs;
					indices = _animations[_lockedAnimation].indices;
				}
			}
		}
		else if(parent.GetComponent<Object_o>() != null)
		{
			
			// For Object_o the ID is used as given; in the animating branch an out-of-range ID is
			// logged with the parent and view names.
			if(parent.GetComponent<Object_o>().Animating == false)
			{
				_currentAnimation = parent.GetComponent<Object_o>().AnimationLoopID;
				if(_animations[_currentAnimation] != null)
				{
					if(_animations[_currentAnimation].UpdateCall(parent, this) == false)
					{
						_animations[_currentAnimation].UpdateCall(parent, this);
					}
					vertices = _animations[_currentAnimation].vertices;
					uvs = _animations[_currentAnimation].uvs;
					indices = _animations[_currentAnimation].indices;
				}
				parent.GetComponent<Object_o>().AnimationLoopID = _currentAnimation;
			}
			else
			{
				_currentAnimation = parent.GetComponent<Object_o>().AnimationLoopID;
				
				if(_animations.Length <= _currentAnimation)
				Debug.LogError("parent "+parent.name +" view "+this.name+ "animations length = "+_animations.Length +" _currentAnimation "+_currentAnimation);
				
				if(_animations[_currentAnimation] != null)
				{
					if(_animations[_currentAnimation].UpdateCall(parent, this) == false)
					{
						_animations[_currentAnimation].UpdateCall(parent, this);
					}
					vertices = _animations[_currentAnimation].vertices;
					uvs = _animations[_currentAnimation].uvs;
					indices = _animations[_currentAnimation].indices;
				}
				parent.GetComponent<Object_o>().AnimationLoopID = _currentAnimation;
			}
		}
		else if(parent.GetComponent<Object_Cursor>() != null)
		{
			// Let's set the animation to match the frame loop
			_currentAnimation = parent.GetComponent<Object_Cursor>().AnimationLoopID;
			if(_animations.Length <= _currentAnimation)
			{
				_currentAnimation = 0;
			}
			if(_animations[_currentAnimation] != null)
			{
				// For the cursor, the animation is updated once per call, without the second call.
				_animations[_currentAnimation].UpdateCall(parent, this);
				vertices = _animations[_currentAnimation].vertices;
				uvs = _animations[_currentAnimation].uvs;
				indices = _animations[_currentAnimation].indices;
			}
			parent.GetComponent<Object_Cursor>().AnimationLoopID = _currentAnimation;
		}
	}
	
	/// <summary>
	/// Uses the locked loop first; when it is null, logs and falls back to the current loop, and
	/// when that is null too, returns SpriteManager texture 0.
	/// </summary>
	public Texture2D getTexture()
	{
		if(_lock)
		{
			if(_animations[_lockedAnimation] != null)
			{
				return _animations[_lockedAnimation].getTexture();
			}
			else
			{
				Debug.LogError("_lockedAnimation not found");
			}
		}
		if(_animations[_currentAnimation] != null)
		{
			return _animations[_currentAnimation].getTexture();
		}
		else
		{
			return SpriteManager.getTexture(0)._tex;
		}
	}
	
	public Frame getFrame()
	{
		if(_lock)
		{
			return _animations[_lockedAnimation].getFrame();
		}
		return _animations[_currentAnimation].getFrame();
	}
	
	
	/// <summary>
	/// If the ID differs, only the ID is set; on a later call with the same direction, a blocking
	/// FaceLocation, FaceCharacter or FaceLocationPlus at the head of the queue is released under
	/// this view's name.
	/// </summary>
	public void SetCurrentAnimation(Character.CharacterDirection dir, Character parent)
	{
		if(parent.AnimationLoopID != (int)dir)
		{
			parent.AnimationLoopID = (int)dir;
		}
		else
		{
			if(ScriptManager._sm.scriptQueue != null && ScriptManager._sm.scriptQueue.Count > 0)
			{
				if(ScriptManager._sm.scriptQueue[0] == "FaceLocation" && ScriptManager._sm.scriptBlocking[0] == true)
				{
					ScriptManager._sm.stopBlocking(this.name);
				}
				else if(ScriptManager._sm.scriptQueue[0] == "FaceCharacter" && ScriptManager._sm.scriptBlocking[0] == true)
				{
					ScriptManager._sm.stopBlocking(this.name);
				}
				else if(ScriptManager._sm.scriptQueue[0] == "FaceLocationPlus" && ScriptManager._sm.scriptBlocking[0] == true)
				{
					ScriptManager._sm.stopBlocking(this.name);
				}
			}
		}
	}
	
	public void SetCurrentAnimation(int loop, Character parent)
	{
		if(parent.AnimationLoopID != loop)
		{
			parent.AnimationLoopID = loop;
		}
		else
		{
			if(ScriptManager._sm.scriptQueue != null && ScriptManager._sm.scriptQueue.Count > 0)
			{
				if(ScriptManager._sm.scriptQueue[0] == "FaceLocation" && ScriptManager._sm.scriptBlocking[0] == true)
				{
					ScriptManager._sm.stopBlocking(this.name);
				}
				else if(ScriptManager._sm.scriptQueue[0] == "FaceCharacter" && ScriptManager._sm.scriptBlocking[0] == true)
				{
					ScriptManager._sm.stopBlocking(this.name);
				}
				else if(ScriptManager._sm.scriptQueue[0] == "FaceLocationPlus" && ScriptManager._sm.scriptBlocking[0] == true)
				{
					ScriptManager._sm.stopBlocking(this.name);
				}
			}
		}
	}
	
	/// <summary>
	/// Sets only this view's lock; UpdateCall clears it again unless the Character's _lockView is
	/// true.
	/// </summary>
	public void LockView(int loop)
	{
		_lock = true;
		_lockedAnimation = loop;
	}
	
	/// <summary>
	/// Locks and sets the frame on whatever loop _lockedAnimation holds, so LockView should set the
	/// loop first.
	/// </summary>
	public void SetFrame(int frame)
	{
		_lock = true;
		_animations[_lockedAnimation].SetFrame(frame);
	}
	
	public void UnlockLoop()
	{
		foreach(SpriteAnimation a in _animations)
		{
			if(a != null)
			{
				a.UnlockFrame();
			}
		}
		
		
		_lock = false;
	}
	
	/// <summary>
	/// Reads the current loop even while a locked loop is being drawn.
	/// </summary>
	public bool getPixel(int dx, int dy)
	{
		if(_animations[_currentAnimation] != null)
		{
			return _animations[_currentAnimation].getPixel(dx, dy);
		}
		return false;
	}
	
	/// <summary>
	/// Returns 0 for a missing table, an empty table, an out-of-range index or a null loop.
	/// </summary>
	public float getCurrentFrameAnimationDelay()
	{
		if(_animations == null)
		{
			return 0;
		}
		
		if(_animations.Length == 0)
		{
			return 0;
		}
		
		if(_animations.Length <= _currentAnimation)
		{
			return 0;
		}
		
		if(_animations[_currentAnimation] == null)
		{
			return 0;
		}
		
		return _animations[_currentAnimation].getCurrenFrameAnimationDelay();
	}
	
	public void panicIncreaseCurrentAnimation()
	{
		// Values above 11 wrap to 0 and are then incremented, so 12 becomes 1 while 11 becomes 12.
		if(_currentAnimation > 11)
		{
			_currentAnimation = 0;
		}
		_currentAnimation++;
	}
}

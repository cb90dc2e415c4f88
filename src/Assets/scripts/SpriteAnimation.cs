/*
 * Picks which frame of a sprite animation to show on each tick and fills one quad's vertices, UVs
 * and triangle indices for that frame. DirtyStart must run first: it gathers the child Frame
 * components into _animation, and every other method reads from that list. UpdateCall is the
 * per-tick entry point. It branches on whether the parent carries a Character, an Object_o or an
 * Object_Cursor, and for characters also on their state. Each path reads the frame counter stored
 * on the parent, clamps or wraps it, rebuilds the mesh data, and writes the next counter value
 * back to the parent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteAnimation : MonoBehaviour {
	public int ID;
	public int frameCount;
	public int frameWidth;
	public int frameHeight;

	/// <summary>
	/// Quad data rebuilt in place on every update: four corners, their texture coordinates, and two
	/// triangles (0,1,2) and (0,2,3) covering them.
	/// </summary>
	public Vector3[] vertices = new Vector3[4];
	public Vector2[] uvs = new Vector2[4];
	public int[] indices = new int[6];

	public enum enumModes {
		loop,
		once,
		pingpong
	}

	public enumModes playMode;

	public List<Frame> _sanimation;
	/// <summary>
	/// Keyed by each Frame's _id, so the indexer looks frames up by id, not by position.
	/// _animation[k] needs a frame whose _id is k, and the frame numbers used throughout are these
	/// ids.
	/// </summary>
	private SortedList<int,Frame> _animation;
	/// <summary>
	/// When set, reaching the end of this animation asks the parent View to switch to its next
	/// animation through panicIncreaseCurrentAnimation, instead of looping or stopping.
	/// </summary>
	public bool _runNextLoopAfter;
	private Texture2D _tex;



	private int _currentFrame;
	public bool _lockFrame;
	private int _lockedFrame;

	private Color _purpleThing;
	private bool removePurple;

	/// <summary>
	/// Set when a repeating animation wraps to frame 0, so that frame 0 is written back to the
	/// counter instead of 1.
	/// </summary>
	private bool animationJustReseted;

	/// <summary>
	/// Calls DirtyStart on each child frame before reading its _id and size. The first mesh is
	/// built from frame id 0, so a frame with that id must exist.
	/// </summary>
	public void DirtyStart() {
		_animation = new SortedList<int, Frame> ();
		Frame[] frames = GetComponentsInChildren<Frame> ();
		for (int i = 0; i < frames.Length; i++) {
			frames[i].DirtyStart();
			// SortedList.Add throws on a key that is already present, so the duplicate id is
			// logged first to show which one it was.
			if (_animation.ContainsKey(frames[i]._id)) {
				Debug.Log(frames[i]._id);
			}
			_animation.Add(frames[i]._id,frames[i]);
		}

		frameCount = _animation.Count;
		if (frameWidth == 0 && frameHeight == 0) {
			frameWidth =_animation[0]._realWidth;
			frameHeight = _animation[0]._realHeight;
		}
		frameWidth =_animation[0]._realWidth;
		frameHeight = _animation[0]._realHeight;
		// Character quads are anchored at bottom centre. For a 40 by 60 frame, x runs from -20 to
		// 20 and y from 0 to 60.
		float w0 = frameWidth  * .5f * -1;
		float w1 = frameWidth  * .5f;
		float h0 = frameHeight ; // So that the origin is on the bottom
		float h1 = 0;

		vertices[0] = new Vector3(w0, h0, 0f);
		vertices[1] = new Vector3(w1, h0, 0f);
		vertices[2] = new Vector3(w1, h1, 0f);
		vertices[3] = new Vector3(w0, h1, 0f);

		// The UVs cover the bottom-left part of the texture at the frame's size. A 32 pixel frame
		// on a 64 pixel texture gives u from 0 to 0.5.
		float frameWidthUvs = ((float)frameWidth / (float)getTexture().width);
		float frameHeightUvs = ((float)frameHeight / (float)getTexture().height);

		// A flipped frame swaps the u values of the left and right corners, which mirrors the
		// image horizontally.
		if(_animation[0]._flipped) {
			uvs[0] = new Vector2(frameWidthUvs , frameHeightUvs);
			uvs[1] = new Vector2(0, frameHeightUvs);
			uvs[2] = new Vector2(0, 0);
			uvs[3] = new Vector2(frameWidthUvs, 0);
		} else {
			uvs[0] = new Vector2(0, frameHeightUvs);
			uvs[1] = new Vector2(frameWidthUvs, frameHeightUvs);
			uvs[2] = new Vector2(frameWidthUvs, 0);
			uvs[3] = new Vector2(0, 0);
		}

		indices[0] = 0;
		indices[1] = 1;
		indices[2] = 2;

		indices[3] = 0;
		indices[4] = 2;
		indices[5] = 3;

	}



	/// <summary>
	/// Walking cycles through frames 1 to frameCount-1 and skips 0. With frameCount 5, counter 4
	/// shows frame 4 and stores 5, which wraps to 0. On the next call, 0 is turned into 1, so frame
	/// 1 is shown.
	/// </summary>
	public bool UpdateCallWalking(GameObject parent, View parentView) {
		Character c = parent.GetComponent<Character>();
			if(c.CharacterState == Character.CharacterStates.Walking) {
				_currentFrame = c.frame;
				if(_currentFrame >= frameCount || _currentFrame == 0) {
					_currentFrame = 1;

				}
			if(!_animation.ContainsKey(_currentFrame)) {
				Debug.LogError (_currentFrame+" not found parent: "+c);
			_currentFrame = 0;	
			}

			if(_currentFrame < 0) {
					_currentFrame = 0;
				}
				
				updateMeshCharacter();
	
				// Stores the frame for the next tick on the Character. The counter lives on the
				// parent, not here.
				c.frame = _currentFrame+1;
				if (c.frame >= frameCount) {
					c.frame = 0;
				}
				return true;
			}
		return false;
	}

	/// <summary>
	/// Returns false, and draws nothing, unless the character is speaking and has a _SpeechView.
	/// Speech frames wrap over 0 to frameCount-1 using their own counter, speechframe.
	/// </summary>
	public bool UpdateCallSpeaking(GameObject parent, View parentView) {
		Character c = parent.GetComponent<Character>();
			if(c.CharacterState == Character.CharacterStates.Speaking) {
				if (c._SpeechView != null) {
					_currentFrame = c.speechframe;
					if(_currentFrame >= frameCount ) {
						_currentFrame = 0;	
					}

				if(!_animation.ContainsKey(_currentFrame)) {
					Debug.LogError (_currentFrame+" not found parent: "+c);
				}
				if(_currentFrame < 0) {
						_currentFrame = 0;
					}
					
					updateMeshCharacter();
					c.speechframe = _currentFrame+1;
					if (c.speechframe >= frameCount) {
						c.speechframe = 0;
					}
					return true;
				}

			}
		return false;
	}

	/// <summary>
	/// Forward animation. When the counter passes the last frame, AnimationRepeat 0 stops the
	/// animation and holds the last frame, and AnimationRepeat 1 restarts at frame 0.
	/// </summary>
	public bool UpdateCallAnimating(GameObject parent, View parentView) {
		Character c = parent.GetComponent<Character>();
		_currentFrame = c.frame;
		if(_currentFrame >= frameCount ) {
				if(c.Animating && c.AnimationRepeat == 0) {
					if (_runNextLoopAfter == true) {
						parentView.panicIncreaseCurrentAnimation();
						_currentFrame = 0;	
						c.frame = 0;
						return false;
					}
					// A blocking animation also calls stopBlocking on ScriptManager with the
					// character's name when it ends.
					if (c.currentAnimationBlocking) {
						c.Animating = false;
						ScriptManager._sm.stopBlocking(c.name);
					} else {
						c.Animating = false;

					}
					// Holds the last entry, Count-1, so that a finished one-shot animation stays
					// on its final frame.
					_currentFrame = _animation.Count-1;
				} else if(c.Animating && c.AnimationRepeat == 1) {
					if (_runNextLoopAfter == true) {
						parentView.panicIncreaseCurrentAnimation();
						_currentFrame = 0;	
						c.frame = 0;
						animationJustReseted = true;
						_currentFrame = 0;
						return false;
					}
					animationJustReseted = true;
					_currentFrame = 0;

				}
			}
			updateMeshCharacter();
			// Right after a wrap, the counter is written back as 0 rather than advanced.
			if(animationJustReseted && c.Animating) {
				animationJustReseted = false;
				c.frame = _currentFrame;
				return true;
			} else {
				c.frame = _currentFrame+1;
				if(_currentFrame >= frameCount) {
					_currentFrame = frameCount-1;
				}
			}
			return true;
			

	}

	/// <summary>
	/// Backward animation decrements the counter. Below 0, a one-shot animation holds frame 0 and
	/// sets AnimationDirection back to 0. Any other animation wraps to the last frame.
	/// </summary>
	public bool UpdateCallAnimatingBackWards(GameObject parent, View parentView) {
		Character c = parent.GetComponent<Character>();
		_currentFrame = c.frame;
		if(_currentFrame >= frameCount ) {
			_currentFrame = frameCount-1;	
		}
		if(_currentFrame < 0 ) {
				if(c.Animating && c.AnimationRepeat == 0) {
				// Blocking is released only when the script at the head of the queue is "Animate".
				// The direction is reset only when the queue is not empty.
				if (ScriptManager._sm.scriptQueue.Count > 0) {
					if (ScriptManager._sm.scriptQueue[0] == "Animate") {
						ScriptManager._sm.stopBlocking(c.name);
					}
					c.AnimationDirection = 0;
				}
				_currentFrame = 0;
			} else if(c.Animating && c.AnimationRepeat == 1) {
					_currentFrame = frameCount-1;
				} else {
					_currentFrame = frameCount-1;
				}
			}
			updateMeshCharacter();
			c.frame = _currentFrame-1;
			if(_currentFrame < 0) {
				_currentFrame = 0;	
			}
			return true;
	
	}
	
	/// <summary>
	/// Clamps the counter into range and draws that frame. The counter is written back only while
	/// the view is locked and no animation is running.
	/// </summary>
	public bool UpdateCallLockView(GameObject parent, View parentView) {
		Character c = parent.GetComponent<Character>();
		_currentFrame = c.frame;
		if(_currentFrame >= _animation.Count ) {
			_currentFrame = _animation.Count-1;
		}
		updateMeshCharacter();
		if(_currentFrame < 0) {
			_currentFrame = 0;
		}
		if(c._lockView && !c.Animating) {
			c.frame = _currentFrame;
		}
		return true;
		
	}

	/// <summary>
	/// Per-tick entry point. It returns false only when a _runNextLoopAfter animation hands over to
	/// the next one, or when a character branch reports nothing drawn. If frameCount is 0, nothing
	/// is updated for a Character.
	/// </summary>
	public bool UpdateCall(GameObject parent, View parentView) {
		if(parent.GetComponent<Character>() != null) {
			Character c = parent.GetComponent<Character>();
			// A character that is not lock-viewed always clears a frame pinned by SetFrame.
			if(c._lockView == false) {
				_lockFrame = false;
			}
			if(frameCount != 0) {
		if(!_lockFrame) {
				_currentFrame = c.frame;
				// The first tick after a view change draws without advancing the counter. Speaking
				// starts from frame 0, and any other state keeps the stored frame, clamped to the
				// last one.
				if(c.justSetView) {
					if(c.CharacterState == Character.CharacterStates.Speaking) {
						_currentFrame = 0;
					} else {
						_currentFrame = c.frame;
					}
					if(_currentFrame >= _animation.Count) {
						_currentFrame = _animation.Count-1;
					}
					updateMeshCharacter();
					return true;
				}
			
					if(c.CharacterState == Character.CharacterStates.Speaking) {
					return UpdateCallSpeaking(parent,parentView);
					}
					else if(c.CharacterState == Character.CharacterStates.Walking) {
					return UpdateCallWalking(parent,parentView);
					} else {
						if(c.AnimationDirection == 0 && c.Animating) {
							return UpdateCallAnimating(parent,parentView);
						} else if(c.AnimationDirection == 1 && c.Animating) {
							return UpdateCallAnimatingBackWards(parent,parentView);
						} else if(c._lockView) {
							return UpdateCallLockView(parent,parentView);
						} else {
							// Idle, or animation without the Animating flag, after the counter has
							// run past the end. The end is handled here before drawing, and again
							// below after advancing.
							if(_currentFrame >= frameCount ) {
								if(c._animateIdle == true) {
									if(_runNextLoopAfter == true) {
									parentView.panicIncreaseCurrentAnimation();
									_currentFrame = 0;	
									c.frame = 0;
									return false;
									} else if(c.AnimationLoopID > 0 && c.AnimationLoopID < parentView._animations.Length) {
										if(parentView._animations[c.AnimationLoopID-1] != null) {
											if(parentView._animations[c.AnimationLoopID-1]._runNextLoopAfter == true) {
												c.AnimationLoopID = 0;
												while(parentView._animations[c.AnimationLoopID] == null) {
													c.AnimationLoopID++;
												}
												parentView.currentAnimation = c.AnimationLoopID;
												
												c._idleTicks = 0;
												_currentFrame = 0;
												// Each way out of an idle animation resets
												// _idleTicks and frame 0. It also ends the idle
												// animation whenever _idleCounter is not 0.
												if(c._idleCounter != 0) {
													c._animateIdle = false;
												}
											} else {
												c._idleTicks = 0;
												_currentFrame = 0;
												if(c._idleCounter != 0) {
													c._animateIdle = false;
												}
											}
										} else {
											c._idleTicks = 0;
											_currentFrame = 0;
											if(c._idleCounter != 0) {
												c._animateIdle = false;
											}
									}
									} else {
										c._idleTicks = 0;
										_currentFrame = 0;
										if(c._idleCounter != 0) {
											c._animateIdle = false;
										}
									}
								} else {
									_currentFrame = 0;	
								}
							}
						}
						// A character that has just stopped walking and is not lock-viewed snaps
						// to frame 0.
						if(c.CharacterState == Character.CharacterStates.Idle && c.LastCharacterState == Character.CharacterStates.Walking && c._lockView == false) {
							_currentFrame = 0;
						}
						if(_currentFrame < 0) {
							_currentFrame = 0;
						}
						updateMeshCharacter();
						// An idle character that is not animating holds its frame. So does one
						// whose idle animation has just restarted (_idleTicks 0, _idleCounter not
						// 0). Every other case advances by one below.
						if(!c._lockView && c.CharacterState == Character.CharacterStates.Idle && c._animateIdle == false) {
							c.frame = _currentFrame;
						} else if(!c._lockView && c.CharacterState == Character.CharacterStates.Idle && c._animateIdle == true && c._idleTicks == 0 && c._idleCounter != 0) {
							c.frame = _currentFrame;
						}else {
							
							
							c.frame = _currentFrame+1;
							_currentFrame = c.frame;
							if(_currentFrame >= frameCount ) {
								if(c._animateIdle == true) {
									if(_runNextLoopAfter == true) {
										parentView.panicIncreaseCurrentAnimation();
										_currentFrame = 0;	
										c.frame = 0;
									} else if(c.AnimationLoopID > 0 && c.AnimationLoopID < parentView._animations.Length) {
										if(parentView._animations[c.AnimationLoopID-1] != null) {
											if(parentView._animations[c.AnimationLoopID-1]._runNextLoopAfter == true) {
												c.AnimationLoopID = 0;
												while(parentView._animations[c.AnimationLoopID] == null) {
													c.AnimationLoopID++;
												}
												parentView.currentAnimation = c.AnimationLoopID;
												
												c._idleTicks = 0;
												_currentFrame = 0;
												if(c._idleCounter != 0) {
													c._animateIdle = false;
												}
											} else {
												c._idleTicks = 0;
												_currentFrame = 0;
												if(c._idleCounter != 0) {
													c._animateIdle = false;
												}
											}
										} else {
											c._idleTicks = 0;
											_currentFrame = 0;
											if(c._idleCounter != 0) {
												c._animateIdle = false;
											}
									}
									} else {
										c._idleTicks = 0;
										_currentFrame = 0;
										if(c._idleCounter != 0) {
											c._animateIdle = false;
										}
									}
								} else if(c.Animating == false && c.AnimationRepeat == 0 && c._lockView) {
									_currentFrame = _animation.Count-1;
								} else {
									_currentFrame = 0;
								}
							}

							c.frame = _currentFrame;
							if(_currentFrame >= _animation.Count) {
								_currentFrame = _animation.Count-1;
							}
						}
					} 
				
			} else {

				// Pinned by SetFrame: only the vertices are rebuilt, using the locked frame's
				// size. The UVs are left as they were.
				frameWidth = _animation[_lockedFrame]._realWidth;
				frameHeight = _animation[_lockedFrame]._realHeight;
				float w0 = frameWidth  * .5f  * -1;
				float w1 = frameWidth  * .5f;
				float h0 = frameHeight ; // So that the origin is on the bottom
				float h1 = 0;
				vertices[0] = new Vector3(w0, h0, 0f);
				vertices[1] = new Vector3(w1, h0, 0f);
				vertices[2] = new Vector3(w1, h1, 0f);
				vertices[3] = new Vector3(w0, h1, 0f);
			}
		}
		} else if(parent.GetComponent<Object_o>() != null){
			return updateCallObject(parent, parentView);
		} else if(parent.GetComponent<Object_Cursor>() != null){
			// The cursor quad is centred on its origin: a 32 by 32 frame spans -16 to 16 on both
			// axes. Only the vertices are rebuilt in this branch.
			Object_Cursor c = parent.GetComponent<Object_Cursor>();
			_currentFrame = c.frame;
			if(_currentFrame >= frameCount ) {
				_currentFrame = 0;
			}
			frameWidth = _animation[_currentFrame]._realWidth;
			frameHeight = _animation[_currentFrame]._realHeight;
			float w0 = frameWidth  * .5f  * -1;
			float w1 = frameWidth  * .5f;
			float h0 = frameHeight  * .5f;
			float h1 = frameHeight * .5f * -1;
			vertices[0] = new Vector3(w0, h0, 0f);
			vertices[1] = new Vector3(w1, h0, 0f);
			vertices[2] = new Vector3(w1, h1, 0f);
			vertices[3] = new Vector3(w0, h1, 0f);

			
			// The cursor frame advances and wraps only when isMobileDevice is false. Otherwise it
			// stays on its stored frame.
			if(MainMenuController.instance.isMobileDevice == false) {
				_currentFrame ++;
				if(_currentFrame >= frameCount ) {
					_currentFrame = 0;
				}
				c.frame = _currentFrame;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Same forward and backward logic for Object_o. Each tick it also stores the frame's delay,
	/// scaled by MainScript.basicTick, on the object. When pinned, it writes the locked frame back
	/// as the object's frame.
	/// </summary>
	private bool updateCallObject(GameObject parent, View parentView) {
			Object_o c = parent.GetComponent<Object_o>();
			if(frameCount != 0) {
				if(!_lockFrame) {
					_currentFrame = c.frame;
					if(c.AnimationDirection == 0) {
						if(_currentFrame >= frameCount ) {
							if(c.Animating && c.AnimationRepeat == 0) {
								if (_runNextLoopAfter == true) {
									parentView.panicIncreaseCurrentAnimation();
									_currentFrame = 0;	
									c.frame = 0;
									return false;
								}
							if (ScriptManager._sm.scriptQueue.Count > 0) {
								// The script's blocking is released only if the head of the queue
								// is "Animate" and that entry is marked blocking. In every case
								// the animation is stopped.
								if (ScriptManager._sm.scriptQueue[0] == "Animate" && ScriptManager._sm.scriptBlocking[0] == true) {
									c.Animating = false;
									ScriptManager._sm.stopBlocking(c.name);
								} else {
									c.Animating = false;
									
								}
								} else {
									c.Animating = false;
								}
								_currentFrame = _animation.Count-1;
							} else if(c.Animating && c.AnimationRepeat == 1) {
							_currentFrame = 0;
							animationJustReseted = true;
							}
						}


						updateMeshObject();
						// Relies on updateMeshObject having clamped _currentFrame into 0 to
						// Count-1 just before, so an out-of-range counter still gets a valid
						// delay.
						c.currentFrameAnimationDelay =_animation[_currentFrame]._delay * MainScript.basicTick;
						if(c.Animating) {
						c.frame = _currentFrame+1;
						} else if(animationJustReseted){
						
							c.frame = _currentFrame;
							animationJustReseted = false;
						} else {
							c.frame = _currentFrame;
						}

					} else {
						_currentFrame = c.frame;
						if(_currentFrame >= frameCount ) {
							_currentFrame = frameCount-1;
						}
						if(_currentFrame < 0 ) {
							if(c.Animating && c.AnimationRepeat == 0) {
								if (ScriptManager._sm.scriptQueue.Count > 0) {
									if (ScriptManager._sm.scriptQueue[0] == "Animate" && ScriptManager._sm.scriptBlocking[0] == true) {
										c.Animating = false;
										ScriptManager._sm.stopBlocking(c.name);
									} else {
										c.Animating = false;
										
									}
								} else {
									c.Animating = false;
								}
								_currentFrame = 0;
							} else if(c.Animating && c.AnimationRepeat == 1) {
							_currentFrame = frameCount-1;
							} else {
								_currentFrame = frameCount-1;
							}
						}
					// An object in the backward branch that is neither repeating nor animating
					// always shows frame 0.
					if(c.AnimationRepeat == 0 && c.Animating == false) {
						_currentFrame = 0;
					}
					if(_animation.Count == 0 || _animation.Count <= _currentFrame) {
						Debug.LogError(""+this.name +" Current frame "+_currentFrame+" > "+_animation.Count);
					}
					if(_animation[_currentFrame]._image == 0) {
						Debug.LogError(""+this.name +" Current frame "+_currentFrame+" image == 0 "+_animation.Count);
					}
					updateMeshObject();
					c.currentFrameAnimationDelay =_animation[_currentFrame]._delay * MainScript.basicTick;
					if(c.Animating) {
						// While animating backward, the counter stores the previous frame. At
						// frame 0 it goes to -1, which the wrap-around check above picks up on the
						// next tick.
						c.frame = _currentFrame-1;
					} else {
						c.frame = _currentFrame;
					}
					}
			} else {

				frameWidth = _animation[_lockedFrame]._realWidth;
				frameHeight = _animation[_lockedFrame]._realHeight;
				float w0 = frameWidth  * .5f  * -1;
				float w1 = frameWidth  * .5f;
				float h0 = frameHeight ; // So that the origin is on the bottom
				float h1 = 0;
				vertices[0] = new Vector3(w0, h0, 0f);
				vertices[1] = new Vector3(w1, h0, 0f);
				vertices[2] = new Vector3(w1, h1, 0f);
				vertices[3] = new Vector3(w0, h1, 0f);
				c.frame = _lockedFrame;
			}
			}
		return true;
	}
	
	
	/// <summary>
	/// Object quads are anchored at bottom-left: a 40 by 60 frame spans x 0 to 40 and y 0 to 60.
	/// The counter is clamped into 0 to Count-1 first.
	/// </summary>
	private void updateMeshObject() {
		if(_currentFrame < 0) {
			_currentFrame = 0;
		}
		if(_currentFrame >= _animation.Count) {
			_currentFrame = _animation.Count-1;
		}

		if(!_animation.ContainsKey(_currentFrame)) {
			Debug.LogError("KeyNotFound");
		}
		frameWidth = _animation[_currentFrame]._realWidth;
		frameHeight = _animation[_currentFrame]._realHeight;
		float w0 = 0;
		float w1 = frameWidth;
		float h0 = frameHeight;
		float h1 = 0;
		vertices[0] = new Vector3(w0, h0, 0f);
		vertices[1] = new Vector3(w1, h0, 0f);
		vertices[2] = new Vector3(w1, h1, 0f);
		vertices[3] = new Vector3(w0, h1, 0f);
		
		float frameWidthUvs = ((float)frameWidth / (float)getTexture().width);
		float frameHeightUvs = ((float)frameHeight / (float)getTexture().height);
		
		if(_animation[_currentFrame]._flipped) {
			uvs[0] = new Vector2(frameWidthUvs , frameHeightUvs);
			uvs[1] = new Vector2(0, frameHeightUvs);
			uvs[2] = new Vector2(0, 0);
			uvs[3] = new Vector2(frameWidthUvs, 0);
		} else {
			uvs[0] = new Vector2(0, frameHeightUvs);
			uvs[1] = new Vector2(frameWidthUvs, frameHeightUvs);
			uvs[2] = new Vector2(frameWidthUvs, 0);
			uvs[3] = new Vector2(0, 0);
		}
	}
	/// <summary>
	/// Unlike updateMeshObject, this only clamps negative values. Callers must keep the counter
	/// below the number of frames themselves.
	/// </summary>
	private void updateMeshCharacter() {
		if(_currentFrame < 0) {

			_currentFrame = 0;
		}

		if(!_animation.ContainsKey(_currentFrame)) {
			Debug.LogError("KeyNotFound");
		}
		frameWidth = _animation[_currentFrame]._realWidth;
		frameHeight = _animation[_currentFrame]._realHeight;
		float w0 = frameWidth  * .5f  * -1;
		float w1 = frameWidth  * .5f;
		float h0 = frameHeight ; // So that the origin is on the bottom
		float h1 = 0;
		vertices[0] = new Vector3(w0, h0, 0f);
		vertices[1] = new Vector3(w1, h0, 0f);
		vertices[2] = new Vector3(w1, h1, 0f);
		vertices[3] = new Vector3(w0, h1, 0f);
		
		float frameWidthUvs = ((float)frameWidth / (float)getTexture().width);
		float frameHeightUvs = ((float)frameHeight / (float)getTexture().height);
		
		if(_animation[_currentFrame]._flipped) {
			uvs[0] = new Vector2(frameWidthUvs , frameHeightUvs);
			uvs[1] = new Vector2(0, frameHeightUvs);
			uvs[2] = new Vector2(0, 0);
			uvs[3] = new Vector2(frameWidthUvs, 0);
		} else {
			uvs[0] = new Vector2(0, frameHeightUvs);
			uvs[1] = new Vector2(frameWidthUvs, frameHeightUvs);
			uvs[2] = new Vector2(frameWidthUvs, 0);
			uvs[3] = new Vector2(0, 0);
		}
	}

	/// <summary>
	/// Returns the locked frame's texture while a frame is pinned. The KeyNotFound log checks
	/// _currentFrame even then.
	/// </summary>
	public Texture2D getTexture() {
		if(!_animation.ContainsKey(_currentFrame)) {
			Debug.LogError("KeyNotFound");
		}
			if(_lockFrame) {
				return _animation[_lockedFrame].getTexture();
			}
			return _animation[_currentFrame].getTexture();

	}
	
	public Frame getFrame() {
		if(!_animation.ContainsKey(_currentFrame)) {
			Debug.LogError("KeyNotFound");
		}
		if(_lockFrame) {
			return _animation[_lockedFrame];
		}
		return _animation[_currentFrame];
		
	}

	/// <summary>
	/// No range check is made. The locked frame is used by getTexture and getFrame, and by
	/// UpdateCall for objects and lock-viewed characters.
	/// </summary>
	public void SetFrame(int frame) {
		//Use this to lock the sprite to a certain frame,
		//usefull for selectable buttons

		_lockFrame = true;
		_lockedFrame = frame;
	}

	public void UnlockFrame() {
		_lockFrame = false;
	}

	/// <summary>
	/// Returns the frame index chosen by the last update, ignoring any pinned frame.
	/// </summary>
	public int cA() {
		return _currentFrame;
	}

	/// <summary>
	/// Returns the frame's delay multiplied by MainScript.basicTick. A missing frame id falls back
	/// to frame 0's delay after logging.
	/// </summary>
	public float getCurrenFrameAnimationDelay() {
		if(!_animation.ContainsKey(_currentFrame)) {
			Debug.LogError(_currentFrame+" not found");
			return _animation[0]._delay * MainScript.basicTick;
		}
		return _animation[_currentFrame]._delay * MainScript.basicTick;
	}

	/// <summary>
	/// Reports a hit for any pixel not exactly equal to Color.clear. For a flipped frame the x
	/// coordinate is mirrored: on a 32 pixel wide frame, dx 5 reads column 27.
	/// </summary>
	public bool getPixel(int dx, int dy) {

		if(_animation[_currentFrame]._flipped == false) {
			if(_animation[_currentFrame].getTexture().GetPixel(dx,dy) != Color.clear) {
				return true;
			} else {
				return false;
			}
			
		} else {
			if(_animation[_currentFrame].getTexture().GetPixel(_animation[_currentFrame]._realWidth-dx,dy) != Color.clear) {
				return true;
			} else {
				return false;
			}
		}
	}

}

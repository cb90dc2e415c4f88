/*
 * Sets the z position of tagged scene objects so they draw in depth order. StartOrderManager and
 * Reset gather the objects tagged character, walkbehind and object into _all. UpdateOrderManager
 * gives each of them a float sort key from its baseline, its y position or a fixed low value. It
 * stores the keys in a SortedList that maps each key to an index in _all, and places the nth entry
 * at z = -100 + n. A destroyed entry in _all makes UpdateOrderManager skip placement and rebuild
 * the lists through Reset instead.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class RenderOrderManager : MonoBehaviour {
	List<GameObject> _characters = new List<GameObject>();
	List<GameObject> _objects = new List<GameObject>();
	List<GameObject> _walkbehinds = new List<GameObject>();
	/// <summary>
	/// Base z for the lowest sort key; each later rank adds 1.
	/// </summary>
	int _renderOrderLayers = -100;
	List<GameObject> _all = new List<GameObject>();

	public static RenderOrderManager instance;
	SortedList m;
	/// <summary>
	/// Base key for objects that ignore walkbehinds; with its small offsets it sorts before any key
	/// above about -250.
	/// </summary>
	int _maxOrder = -250;
	
	
	void Awake(){
		instance = this;
	}
	
	public void StartOrderManager(){
		_characters.Clear();
		_walkbehinds.Clear();
		_objects.Clear();
		_all.Clear();
		_characters.AddRange(GameObject.FindGameObjectsWithTag("character"));
		_walkbehinds.AddRange(GameObject.FindGameObjectsWithTag("walkbehind"));
		_objects.AddRange(GameObject.FindGameObjectsWithTag("object"));
		
		
		_all.AddRange(_characters.ToArray());
		_all.AddRange(_walkbehinds.ToArray());
		_all.AddRange(_objects.ToArray());

		m = new SortedList();
		// Anything here that is neither a WalkBehind nor an Object_o is assumed to carry a
		// Character.
		for(int i = 0;i<_all.Count;i++){
			if(_all[i].GetComponent<WalkBehind>() != null){
				float _countup = 0;

					// Keys are negated baselines; a taken key is nudged by 0.1 until free, so two
					// baselines of 40 give -40 and -40.1.
					while(m.ContainsKey((_all[i].GetComponent<WalkBehind>().Baseline + _countup)*-1f)){
						_countup+=0.1f;
					}
					
					m.Add((_all[i].GetComponent<WalkBehind>().Baseline + _countup)*-1f,i);
			}
			else if(_all[i].GetComponent<Object_o>() != null){



				float _countup = 0;

				if(_all[i].GetComponent<Object_o>()._IgnoreWalkbehinds){
					while(m.ContainsKey(_maxOrder + _countup)){
						_countup+=0.1f;
					}
					
					
					
					m.Add(_maxOrder + _countup,i);

				}
				else{
					while(m.ContainsKey((_all[i].GetComponent<Object_o>().Baseline + _countup)*-1f)){
						_countup+=0.1f;
					}

					m.Add((_all[i].GetComponent<Object_o>().Baseline + _countup)*-1f,i);

				}
			}
			else{
				float _countup = 0;
				if(_all[i].GetComponent<Character>()._IgnoreWalkbehinds){
					while(m.ContainsKey(_maxOrder + _countup)){
						_countup+=0.1f;
					}
					m.Add(_maxOrder + _countup,i);
					
				}
				else{
					while(m.ContainsKey(_all[i].transform.position.y + _countup)){
						_countup+=0.1f;
					}
					
					m.Add(_all[i].transform.position.y + _countup,i);
				}
			}
		}
		_renderOrderLayers = -100;
	}
	
	/// <summary>
	/// Refreshes only the object lists; the sort keys are rebuilt by the next UpdateOrderManager
	/// call.
	/// </summary>
	public void Reset(){
		_characters.Clear();
		_walkbehinds.Clear();
		_objects.Clear();
		_all.Clear();


		_characters.AddRange(GameObject.FindGameObjectsWithTag("character"));
		_walkbehinds.AddRange(GameObject.FindGameObjectsWithTag("walkbehind"));
		_objects.AddRange(GameObject.FindGameObjectsWithTag("object"));
		
		
		_all.AddRange(_characters.ToArray());
		_all.AddRange(_walkbehinds.ToArray());
		_all.AddRange(_objects.ToArray());
		

		
		
		_renderOrderLayers = -100;
		

	}
	
	public void UpdateOrderManager(){
		// Keys are rebuilt from scratch on every call, so no key survives from the previous frame.
		m = new SortedList();
		bool _reset = false;

		if(_all != null){

			for(int i = 0;i<_all.Count;i++){
				

				// A destroyed object leaves a null in _all; the pass stops here, positions stay
				// unchanged this call, and Reset re-collects the lists afterwards.
				if(_all[i] == null){
					_reset = true;
					break;
				}
				
				if(_all[i].GetComponent<WalkBehind>() != null){
					float _countUp = 0;
					// A zero Baseline is treated as unset, and the object's y position becomes the
					// key instead.
					if(_all[i].GetComponent<WalkBehind>().Baseline != 0){
						while(m.ContainsKey((_all[i].GetComponent<WalkBehind>().Baseline + _countUp)*-1f)){
							_countUp+=0.1f;
						}
						
						m.Add((_all[i].GetComponent<WalkBehind>().Baseline + _countUp)*-1f,i);
					}
					else{
						while(m.ContainsKey(_all[i].transform.position.y + _countUp)){
							_countUp+=0.1f;
						}
						
						m.Add(_all[i].transform.position.y + _countUp,i);
					}
				}
				else if(_all[i].GetComponent<Character>() != null){
					float _countUp = 0;
					if(_all[i].GetComponent<Character>()._IgnoreWalkbehinds){
						if(_all[i].GetComponent<Character>().Baseline != 0){
							// Ignoring walkbehinds keeps the key near _maxOrder, offset by a tenth
							// of the baseline, so such characters still order among themselves:
							// Baseline 50 gives -255 and Baseline 20 gives -252.
							while(m.ContainsKey(_maxOrder - (_all[i].GetComponent<Character>().Baseline*0.1f) + _countUp)){
								_countUp+=0.1f;
							}
							
							m.Add(_maxOrder - (_all[i].GetComponent<Character>().Baseline*0.1f) + _countUp,i);
						
						}
						else{
							while(m.ContainsKey(_maxOrder + (_all[i].GetComponent<Character>()._realBaseline *0.1f) +_countUp)){
								_countUp+=0.1f;
							}
							
							m.Add(_maxOrder + (_all[i].GetComponent<Character>()._realBaseline *0.1f) + _countUp,i);
						}
					}
					else{
						if(_all[i].GetComponent<Character>().Baseline != 0){
							while(m.ContainsKey((_all[i].GetComponent<Character>().Baseline + _countUp)*-1f)){
								_countUp+=0.1f;
							}
							
							m.Add((_all[i].GetComponent<Character>().Baseline + _countUp)*-1f,i);

						}
						else{
							// Without a set Baseline, _realBaseline is used unnegated, unlike the
							// negated Baseline above.
							while(m.ContainsKey(_all[i].GetComponent<Character>()._realBaseline  + _countUp)){
								_countUp+=0.1f;
							}
							
							m.Add(_all[i].GetComponent<Character>()._realBaseline  + _countUp,i);
						}
					}


					
				}
				else if(_all[i].GetComponent<Object_o>() != null){
					float _countUp = 0;
					if(_all[i].GetComponent<Object_o>()._IgnoreWalkbehinds){
						if(_all[i].GetComponent<Object_o>().Baseline != 0){
							while(m.ContainsKey(_maxOrder - (_all[i].GetComponent<Object_o>().Baseline*0.1f) + _countUp)){
								_countUp+=0.1f;
							}
							
							m.Add(_maxOrder - (_all[i].GetComponent<Object_o>().Baseline*0.1f) + _countUp,i);
							
							
							
							
							
						}
						else{
							while(m.ContainsKey(_maxOrder + (_all[i].GetComponent<Object_o>().realBaseline *0.1f) +_countUp)){
								_countUp+=0.1f;
							}
							
							m.Add(_maxOrder + (_all[i].GetComponent<Object_o>().realBaseline *0.1f) + _countUp,i);
							
							
							
						}
						
					}
					else{
						if(_all[i].GetComponent<Object_o>().Baseline != 0){
							while(m.ContainsKey((_all[i].GetComponent<Object_o>().Baseline + _countUp)*-1f)){
								_countUp+=0.1f;
							}
							
							m.Add((_all[i].GetComponent<Object_o>().Baseline + _countUp)*-1f,i);
						}
						else{
							while(m.ContainsKey(_all[i].GetComponent<Object_o>().realBaseline + _countUp)){
								_countUp+=0.1f;
							}
							
							m.Add(_all[i].GetComponent<Object_o>().realBaseline + _countUp,i);
						}
					}
					
					

				}
				

				

				

				
				
			}
			if(!_reset){
				// Ranks run from the smallest key up: keys -40.1, -40 and 2.5 get z -100, -99 and
				// -98.
				for(int u = 0;u<m.Count;u++){
					// Entries whose grandparent is named room_22_inventory_closeup are shifted 150
					// lower in z; every entry here needs both a parent and a grandparent.
					if(_all[(int)m.GetByIndex(u)].transform.parent.transform.parent.name == "room_22_inventory_closeup"){
						_all[(int)m.GetByIndex(u)].transform.position = new Vector3(_all[(int)m.GetByIndex(u)].transform.position.x,_all[(int)m.GetByIndex(u)].transform.position.y,_renderOrderLayers-150+u*1.0f);
					}
					else{
						_all[(int)m.GetByIndex(u)].transform.position = new Vector3(_all[(int)m.GetByIndex(u)].transform.position.x,_all[(int)m.GetByIndex(u)].transform.position.y,_renderOrderLayers+u*1.0f);
					}
				}

				

			}
			else{
				// Reset runs on the static instance, which is whichever component ran Awake last.
				instance.Reset();
			}
			

		}
	}
}

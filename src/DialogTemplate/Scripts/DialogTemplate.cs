/*
 * An example dialog script that pairs each Option with a row of optionFlags. Column 0 of a row
 * decides whether that option is listed; column 1 is not read by the code here. updateOptions
 * rebuilds currentOptions from column 0 and sets changed, while startUp runs it once and clears
 * changed. The option coroutines flip flags to swap which options appear, and set processingMethod
 * while they run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogTemplate : BaseObjectClass {
	public bool changed = false;
	public bool processingMethod = false;
	
	ArrayList currentOptions;
	
	public string dialogName = "Template";
	
	/// <summary>
	/// Indices match the rows of optionFlags.
	/// </summary>
	Option[] options = {
		new Option("exampleLine1", "optionExample1"),
		new Option("exampleLine2", "optionExample2"),
		new Option("exampleLine3", "optionExample3")
	};
		
	bool[,] optionFlags = {
		{true, false},
		{false, false},
		{true, false},
	};
	
	
	public DialogTemplate(){
		currentOptions = new ArrayList();
	}
	public void checkFlags() {
		
	}
	
	//Those are the dialog methods for the dialog options
	public IEnumerator optionExample1() {
		processingMethod = true;
		// Choosing the first example hides it and shows the second; optionExample2 does the
		// reverse.
		optionFlags[0,0] = false;
		optionFlags[1,0] = true;
		updateOptions();
		processingMethod = false;
		yield return new WaitForSeconds(0);
	}
	
	public IEnumerator optionExample2() {
		processingMethod = true;
		optionFlags[0,0] = true;
		optionFlags[1,0] = false;
		updateOptions();
		processingMethod = false;
		yield return new WaitForSeconds(0);
	}
	
	public IEnumerator optionExample3() {
		processingMethod = true;
		//This is an example if there is anything that last longer than an Update()-cycle
		yield return new WaitForSeconds(2);
		yield return new WaitForSeconds(5);
		yield return new WaitForSeconds(1);
		processingMethod = false;
	}
	
	// Use this for initialization
	void Start () {
		name=dialogName;
	}
	
	public void startUp() {
		checkFlags();
		updateOptions();
		changed = false;
	}
	
	/// <summary>
	/// Clears the list and refills it in flag order. The initial flags list options 1 and 3.
	/// </summary>
	public void updateOptions() {
		changed = true;
		currentOptions.Clear();
		for(int i=0;i<optionFlags.GetLength(0);i++) {
			if(optionFlags[i,0]==true){
				currentOptions.Add(options[i]);
			}
		}
	}
	
	public ArrayList getOptions() {
		// Returns the live list, so a later updateOptions call changes what earlier callers hold.
		return currentOptions;
	}
	
	private void wait(int time) {
		if(time>0) {
			
		}
	}
}

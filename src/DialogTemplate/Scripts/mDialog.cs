/*
 * Dialog template with eight Option entries, each with a pair of flags. updateOptions rebuilds
 * currentOptions from the entries whose first flag is true and sets changed. startUp runs
 * checkFlags and updateOptions and then clears changed. option1 hides the first entry, and
 * optionExample3 is a coroutine that holds processingMethod true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mDialog : BaseObjectClass {
	
	Option[] options = {new Option("TestCoroutine", "optionExample3"),
			  	 		new Option("NewOption2", "option2"),
						new Option("NewOption3", "other"),
						new Option("NewOption4", "other"),
						new Option("NewOption5", "other"),
						new Option("NewOption6", "other"),
						new Option("NewOption7", "other"),
						new Option("NewOption8", "other")};
	
	/// <summary>
	/// Row i belongs to options[i], so both arrays must have the same length; column 0 decides
	/// visibility, and column 1 is not read here.
	/// </summary>
	bool[,] optionFlags = new bool[8,2]{{true, false},
										{true, false},
										{true, false},
										{true, false},
										{true, false},
										{true, false},
										{true, false},
										{true, false}};
	public string dialogName;
	
	/// <summary>
	/// getOptions returns this same list, so callers see later rebuilds.
	/// </summary>
	ArrayList currentOptions = new ArrayList();
	
	public bool changed;
	public bool processingMethod = false;
	
	void DirtyStart(){
		gameObject.name = dialogName;
	}
	
	public void startUp(){
		checkFlags();
		updateOptions();
		changed = false;
	}
	
	public void updateOptions(){
		changed = true;
		
		currentOptions.Clear();
		// Options keep their original order in the list.
		for(int i = 0; i < optionFlags.GetLength(0); i++){
			if(optionFlags[i, 0])
			{
				currentOptions.Add(options[i]); 
			}
		}
	}
	
	public void checkFlags(){
	}
	
	public void option1(){
		optionFlags[0,0] = false;
		updateOptions();
	}
	
	public void option2(){
	}
	
	public void other(){
	}
	
	public IEnumerator optionExample3(){
		// True for about seven seconds (2 + 5); this only works when the method is run with
		// StartCoroutine.
		processingMethod = true;
		yield return new WaitForSeconds(2);
		
		yield return new WaitForSeconds(5);
		
		processingMethod = false;
	}
	
	public ArrayList getOptions(){
		return currentOptions;
	}
}

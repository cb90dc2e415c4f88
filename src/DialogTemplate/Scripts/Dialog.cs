/*
 * Keeps one dialog's option texts with a parallel on/off flag per option, and hands the enabled
 * ones to the dialog manager as Option objects. Each action comes in two overloads: the one
 * without a list queues a ScriptManager event carrying its arguments as strings, and the
 * List<string> overload is the handler that does the work when that event runs. The flags are
 * written to this object's dialog XML node as a "saved" marker plus one attribute per option. They
 * are read back only when that marker holds "True".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class Dialog : MonoBehaviour {
	public int _id;
	public string _name;
	public string[] _options;
	/// <summary>
	/// Indexed with the same indices as _options by getOptions, saveNow and loadNow, so it must be
	/// at least as long as _options.
	/// </summary>
	public bool[] _optionsOnOff;
	bool closed;
	public bool getClosed(){
		return closed;
	}
	/// <summary>
	/// prams[0] becomes _name. StartD is sent to this object's components before the Gui is asked
	/// to open the dialog whose _id matches.
	/// </summary>
	public void StartDialog(List<string> prams){
		_name = prams[0];
		gameObject.SendMessage("StartD");
		GameObject.Find("Gui").GetComponent<Gui>().activateDialog(_id);
	}
	public void StartDialog(){
		List<string> prams = new List<string>();
		prams.Add(gameObject.name);
		ScriptManager._sm.addScriptEvent("StartDialog", this.name, prams);
	}
	void Update () {}

	/// <summary>
	/// Sets the flag that DialogManager.UpdateCall checks; on its next call while a dialog is
	/// activated, the active dialog's list is rebuilt.
	/// </summary>
	public void endOption(List<string> prams){
		GameObject.Find("DialogManager").GetComponent<DialogManager>().optionEnded = true;
	}
	public void endOption(){
		List<string> prams = new List<string>();
		ScriptManager._sm.addScriptEvent("endOption", this.name,prams);
	}
	public void SetOptionState(List<string> prams) {
		// prams[0] is a 1-based option number, so "3" targets index 2. Out-of-range numbers are
		// ignored. prams[1] "1" switches the option on, "0" switches it off, and any other number
		// leaves it unchanged.
		int x=int.Parse(prams[0]) - 1;
		if(x>=0 && x<_optionsOnOff.Length){
			if(int.Parse(prams[1])==1){
				_optionsOnOff[x] = true;
			}else if(int.Parse(prams[1])==0){
				_optionsOnOff[x] = false;
			}
		}
	}
	public void SetOptionState(int optionId, int optionState) {
		List<string> prams = new List<string>();
		prams.Add(optionId.ToString());
		prams.Add(optionState.ToString());
		ScriptManager._sm.addScriptEvent("SetOptionState", this.name, prams);
	}
	
	public ArrayList getOptions() {
		ArrayList options = new ArrayList();
		for(int i=0;i<_options.Length;i++){
			if(_optionsOnOff[i]){
				// Function names are 1-based. With flags {true, false, true}, this yields Option1
				// and Option3 carrying the first and third texts.
				Option opt = new Option(_options[i], ("Option" + (i+1)));
				options.Add(opt);
			}
		}
		return options;
	}
	
	public void saveNow() {
		XmlNode dialogNode = IOManager.getDialogNode(gameObject.name);
		// The "saved" attribute must already exist on the node. The per-option attributes are
		// named from 0 ("line0", "line1"…) and are created on first save.
		dialogNode.Attributes["saved"].Value = true.ToString();
		
		for(int i=0;i<_options.Length;i++){
			XmlAttribute att = dialogNode.Attributes["line"+i];
			if(att==null){
				att = IOManager.createAttribute("line"+i);
				dialogNode.Attributes.Append(att);
			}
			att.Value = _optionsOnOff[i].ToString();
		}
	}
	
	public void loadNow() {
		XmlNode dialogNode = IOManager.getDialogNode(gameObject.name);
		
		// Compares against the string form "True". Each "lineN" value is then parsed back with
		// bool.Parse.
		if(dialogNode.Attributes["saved"].Value==true.ToString()){
			for(int i=0;i<_options.Length;i++){
				XmlAttribute att = dialogNode.Attributes["line"+i];
				_optionsOnOff[i] = bool.Parse(att.Value);
			}
		}
	}
}

/*
 * Maps view IDs to prefab names, read from the "viewNames" text resource as space-separated name
 * and ID pairs, and instantiates View prefabs as children of this object on first request.
 * DirtyStart must run before either getView overload. SaveSortedList writes the loaded views back
 * out in the same pair format.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;


public class Views : MonoBehaviour {

	private TextAsset VNtextAsset;
	public string[] strCheck;
	public SortedList<int, View> _views = new SortedList<int, View>();
	public SortedList<int, string> _viewNames = new SortedList<int, string>();
	
	public void DirtyStart () {

		
		VNtextAsset  = Resources.Load("viewNames") as TextAsset;
		if(VNtextAsset != null)
		{
			// If the resource is missing, strCheck is left as it was.
			strCheck = VNtextAsset.text.Split(new char[]{' '});
		}
	
		// A trailing odd token is ignored; a repeated ID makes SortedList.Add throw.
		for(int i = 0; i + 1 < strCheck.Length; i+=2)
		{
			_viewNames.Add(int.Parse(strCheck[i+1]), strCheck[i]);
		}
	}
	
	
	public View getView(int id)
	{

		if(!_viewNames.ContainsKey(id))
		{
			Debug.LogError("View id not found. Id: "+id.ToString());
			return null;
		}
		// A child with the view's name counts as already loaded.
		if(transform.FindChild(_viewNames[id]) == null)
		{
			GameObject creator = (GameObject)Instantiate(Resources.Load(_viewNames[id],typeof(GameObject)));
			creator.name = _viewNames[id];
			creator.transform.parent = gameObject.transform;		
			_views.Add(id, creator.GetComponent<View>());
		}
		
		if (_views.ContainsKey(id))
		{
			View v = _views[id];
			// DirtyStart runs again on every lookup by ID, which rebuilds the loop table.
			v.DirtyStart();
			return v;
		}

		return null;
	}
	
	public View getView(string viewname)
	{
		int id = 0;
		if(!_viewNames.ContainsValue(viewname))
		{
			Debug.LogError("View name not found. Id: "+viewname);
			return null;
		}
		if(transform.FindChild(viewname) == null)
		{
			GameObject creator = (GameObject)Instantiate(Resources.Load(viewname,typeof(GameObject)));
			creator.name = viewname;
			creator.transform.parent = gameObject.transform;
			// Lookup by name registers the view under the prefab's own ID field; later calls
			// return the existing child without calling DirtyStart.
			id = creator.GetComponent<View>().ID;
			_views.Add(id, creator.GetComponent<View>());
			View v = _views[id];
			v.DirtyStart();
			return v; 
		}
		
		return transform.FindChild(viewname).GetComponent<View>(); 
	}
	
	public void SaveSortedList()
	{
		string content = string.Empty;
		
		for(int i = 0; i < _views.Count; ++i)
		{
			content += _views.Values[i].name + " ";
			content += _views.Keys[i].ToString() + " ";
		}
		
		// Writes "name id " pairs, the format DirtyStart parses, into a convertedImages folder
		// next to the data path.
		System.IO.File.WriteAllText(Application.dataPath + "/../convertedImages/viewNames.txt", content);
	}
}

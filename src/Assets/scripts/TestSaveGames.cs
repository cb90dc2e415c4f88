/*
 * Declares a class with one string field, an empty constructor and an empty Init.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

public class TestSaveGames
{
	string saveName;

	public TestSaveGames ()
	{

	}

	void Init ()
	{

	}


}

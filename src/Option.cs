/*
 * Pairs an option's display text with a function name string.
 */
using UnityEngine;

public class Option
{
	public string optionText;
	public string optionFunction;
	
	public Option(string text, string func)
	{
		optionText = text;
		optionFunction = func;
	}
}

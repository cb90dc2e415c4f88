/*
 * Data for one shown option line: its owning dialog, the command to send, and its wrapped row
 * count.
 */
using UnityEngine;

public class DialogLine : MonoBehaviour {
	public GameObject dialogObject;
	public string command;
	public int rows;
}

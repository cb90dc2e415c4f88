/*
 * Serializable pair of a command string and a Unity KeyCode.
 */
using UnityEngine;
using System;


[Serializable]
public class CommandInput  {
    public string command;
    public KeyCode key;
}

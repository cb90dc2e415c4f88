/*
 * Polls Unity input buttons and turns the first one pressed this frame into a cursor command
 * string passed to Cursor.setInputCommand, with checkInput reporting whether any command was set.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{

    public CommandInput[] commandKeys;

    CommandInput commandKey;

    public void StartNow()
    {
    }
    /*
     * Checks if a command button is pressed, and sets the according cursor command
     */
    public bool checkInput()
    {
        // While room 11 is active, no button is polled and no command is set.
        if (RoomManager.ActiveRoom == 11)
        {
            return false;
        }
        // Buttons are tested in a fixed order, so if several go down in the same frame, only the
        // first in this chain applies. Button names differ from command strings, e.g. "PickUp"
        // sets "Pick up".
        if (Input.GetButtonDown("Give"))
        {
            Cursor.setInputCommand("Give");
            return true;
        }
        if (Input.GetButtonDown("Open"))
        {
            Cursor.setInputCommand("Open");
            return true;
        }
        if (Input.GetButtonDown("Close"))
        {
            Cursor.setInputCommand("Close");
            return true;
        }
        if (Input.GetButtonDown("PickUp"))
        {
            Cursor.setInputCommand("Pick up");
            return true;
        }
        if (Input.GetButtonDown("LookAt"))
        {            
            Cursor.setInputCommand("Look at");
            return true;
        }
        if (Input.GetButtonDown("TalkTo"))
        {
            Cursor.setInputCommand("Talk to");
            return true;
        }
        if (Input.GetButtonDown("Use"))
        {
            Cursor.setInputCommand("Use");
            return true;
        }
        if (Input.GetButtonDown("Move"))
        {
            Cursor.setInputCommand("Move");
            return true;
        }
        if (Input.GetButtonDown("Kick"))
        {
            Cursor.setInputCommand("Kick");
            return true;
        }        
        // Reached only when none of the nine buttons went down this frame.
        commandKey = null;
        return false;
    }
    
    public void handleInput()
    {
        // The parameterless overload forwards an empty command string.
        handleInput(string.Empty);
    }

    public void handleInput(string command)
    {
    }

}

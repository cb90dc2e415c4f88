/*
 * Builds a 3x3 grid of command buttons from the child CommandItem components and places them on
 * screen. StartNow must run first. It starts the CommandItem on the console's own object as the
 * default command, then collects the children into _commands in a fixed slot order by their mode
 * and indexes them by command string. setDrawCoord fills the slot positions that drawConsole then
 * applies to each command, so it must be called before drawConsole.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommandConsole : BaseObjectClass {

    public List<CommandItem> _commands;
    /// <summary>
    /// Lookup of each item in _commands by its command string, filled at the end of StartNow.
    /// </summary>
    private Dictionary<string, CommandItem> commands = new Dictionary<string, CommandItem>();
    public int x, y;
    private int slotsWidth = 3, slotsHeight = 3;
    /// <summary>
    /// Local offsets for each grid cell, indexed [row, column]; written by setDrawCoord and read by
    /// drawConsole.
    /// </summary>
    private Vector2[,] slots = new Vector2[3,3];
    public CommandItem commandSelected;
    private CommandItem defaultCommand;

    public CommandConsole() {
    
    }

    public void StartNow() {
        // The default command sits on the console's own object, not a child, so the child scan
        // below never puts it in the grid.
        defaultCommand = gameObject.GetComponent<CommandItem>();
        if ( defaultCommand == null ) {
            Debug.LogError("defaultCommand NULL");
        } else {
            defaultCommand.StartNow();
        }
        
        _commands = new List<CommandItem>( slotsHeight * slotsWidth );

        int i = 0;

        // Each slot i scans every child and takes those whose mode matches that slot, so the grid
        // order is modes 9,3,8,4,1,6,5,2,7; children with other modes are never added.
        for (; i < slotsHeight * slotsWidth; i++ ) {

            CommandItem com;
            foreach (Transform child in transform) {
                com = (CommandItem)child.GetComponent<CommandItem>();

                switch ( i ) {
                    case 0:
                        if ( com.mode == 9 ) { com.StartNow(); _commands.Add( com ); }
                        break;
                    case 1:
                        if ( com.mode == 3 ) { com.StartNow(); _commands.Add( com ); }
                        break;
                    case 2:
                        if ( com.mode == 8 ) { com.StartNow(); _commands.Add( com ); }
                        break;
                    case 3:
                        if ( com.mode == 4 ) { com.StartNow(); _commands.Add( com ); }
                        break;
                    case 4:
                        if ( com.mode == 1 ) { com.StartNow(); _commands.Add( com ); }
                        break;
                    case 5:
                        if ( com.mode == 6 ) { com.StartNow(); _commands.Add( com ); }
                        break;
                    case 6:
                        if ( com.mode == 5 ) { com.StartNow(); _commands.Add( com ); }
                        break;
                    case 7:
                        if ( com.mode == 2 ) { com.StartNow(); _commands.Add( com ); }
                        break;
                    case 8:
                        if ( com.mode == 7 ) { com.StartNow(); _commands.Add( com ); }
                        break;
                }
            }
        }

        // Dictionary.Add throws if two items share a command string.
        foreach (CommandItem com in _commands)  commands.Add(com.command, com);
    }

    public void setDrawCoord(int x, int y) {
        this.x = x;
        this.y = y;

        int wf = x;
        int hf = y;;

        // x steps 40 after columns 0 and 2 and 64 after column 1, and each row drops 16; with
        // (10,20) row 0 is (10,20),(50,20),(114,20) and row 1 starts at (10,36).
        for (int w = 0; w < slots.GetLength(0); w++ ) {
            for (int h = 0; h < slots.GetLength(1); h++ ) {
                slots[w,h] = new Vector2(wf, hf);
                if ( h != 1 ) {
                    wf += 40;
                } else {
                    wf += 64;
                }
            }

            wf = x;
            hf += 16;
        }
    }

    public void UpdateCall() {
        
    
    }


    public void drawConsole() {
        int x2 = 0;
        int y2 = 0;
        Vector2 p;
        foreach ( CommandItem com in _commands ) {
            p = slots[ x2, y2];

            com.gameObject.SetActiveRecursively(true);
            // y is negated so that later rows stack downward in local space.
            com.gameObject.transform.localPosition = new Vector3(p.x, p.y * -1, -7.9f);

            // Fills row by row: the column wraps after slotsWidth entries, then the row advances.
            if ( y2 < slotsWidth - 1 ) { y2++; } else { x2++; y2 = 0; }
        }
        
    }

    public CommandItem getDefaultCommand() {
        return defaultCommand;
    }

    public void showHide(bool show) {
        foreach ( Transform child in transform ) {
            child.gameObject.SetActive(show);
        }
    }
    public CommandItem getCommand(string com) {
        // The indexer throws KeyNotFoundException for an unknown command.
        return commands[ com ];
    }
}

/*
 * Persists game state as XML files under Application.persistentDataPath. One in-memory document,
 * currentFile, holds the save tree; the static getters hand out its section nodes and create
 * missing room, character and dialog nodes on demand, and the save methods ask other game objects
 * to write into those nodes before the document goes to disk. Slot 0 (SaveFile0.xml) is the
 * auto-save: writeSaveFile stamps the tree with a slot's name and ID, writes it, then stamps it
 * back as slot 0, and loadSaveFile re-labels a loaded slot the same way. A separate settings
 * document is read or built by loadSettings and written by saveSettings. startNow has to run
 * first, because most static members dereference the instance it finds.
 */
using System.IO;
using System.Xml.XPath;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Scene component whose state is reached almost entirely through static members, all of which work
/// on the single instance stored by startNow.
/// </summary>
public class IOManager : MonoBehaviour
{
    public GameObject[]     objectsToSave;
    public static Boolean   dialogActiveOnStart = false;
    public string           saveFileName = "Save1";
    public string           loadFileName = "Save1";
    /// <summary>
    /// Stays null until startNow runs; createNewSave and getGameSettings check for that, but the
    /// other static members dereference it directly.
    /// </summary>
    private static IOManager instance; // The IOManager is a singleton.
    private XmlDocument             saveFile = new XmlDocument();
    private XmlDocument             loadFile = new XmlDocument();
    /// <summary>
    /// Settings tree, kept apart from the save tree; loadSettings fills it from disk or
    /// createSettings rebuilds it, and saveSettings writes it out.
    /// </summary>
    private XmlDocument             settingsFile = new XmlDocument();
    private Dictionary<System.String, System.Object> loadData;    
    private Dictionary<System.String, System.Object> baseData = new Dictionary<System.String, System.Object>();
    private SortedDictionary<String, System.Object>  object_o_List = new SortedDictionary<System.String, System.Object>();
    private SortedDictionary<String, System.Object>  hsList = new SortedDictionary<System.String, System.Object>();
    
    /// <summary>
    /// getSaveFileNames overwrites this with the largest ID it finds, but never less than 1, and
    /// writeSaveFile pre-increments it for a save with no ID; after a scan finding IDs 0, 2 and 5
    /// the next new slot is 6.
    /// </summary>
    private static int      highestFileID = 1;       // Keep track of the highest so that a new one can start safely as highest + 1
    private static string   autoSaveName = "-- AUTO-SAVE --";
    
    /// <summary>
    /// The live save tree; null until createNewSaveFile or loadSaveFile fills it, and most getters
    /// below return null while it is unset.
    /// </summary>
    private XmlDocument currentFile;
    /// <summary>
    /// Set to true by createNewSave, only when the instance exists, and by loadSaveFile.
    /// </summary>
    private static bool readyToSave = false;
    /// <summary>
    /// Order matters here: loadSettings goes through instance, so the component has to be found on
    /// the object named "IOManager" first.
    /// </summary>
    public static void startNow ()
    {
        instance = GameObject.Find("IOManager").GetComponent<IOManager>();
        loadSettings();
    }

    /// <summary>
    /// The XPath matches any child of Rooms whose ID attribute equals number, whatever its element
    /// name. The flag is compared with true.ToString() ("True") because the flags are written with
    /// bool.ToString().
    /// </summary>
    public static bool hasBeenInRoom(int number)
    {
        XmlNode room = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Rooms/*[@ID='" + number + "']");
        if (room != null)
        {
            if (room.Attributes["HasPlayerBeenInRoom"].Value == true.ToString())
                return true;
        }
        return false;
    }

    /// <summary>
    /// When the node exists but lacks _currentRoomID the result is -1. When there is no node at
    /// all, "cDoggie" gets 3 and every other name, "cBeggar" included, gets -1.
    /// </summary>
    public static int characterCurrentRoom(String cname)
    {
        XmlNode character = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Characters/" + cname);
        if (character != null)
        {
            if (character.Attributes["_currentRoomID"] != null)
            {
                return int.Parse(character.Attributes["_currentRoomID"].Value);
            }
        }
        else
        {
            if (cname == "cDoggie")
                return 3;
            if (cname == "cBeggar")
                return -1;
          
        }
        return -1;
    }
    /// <summary>
    /// Needs the Date attribute that createNewSaveFile puts on SaveData; it overwrites that
    /// attribute with the current local time.
    /// </summary>
    private static void saveDate()
    {
        (instance.currentFile as XmlNode).SelectSingleNode("SaveData").Attributes["Date"].Value = System.DateTime.Now.ToString();
    }
    /// <summary>
    /// Only updates the in-memory tree: each call writes its part into currentFile through the node
    /// getters here, then timers, date and script queue follow. Writing to disk is left to autoSave
    /// and writeSaveFile.
    /// </summary>
    private static void manualSave()
    {
        GBV._GBV._rm.saveNow();
        GBV._GBV._rm._activeroom.GetComponent<Room>().saveRoom();
        GBV._GBV.characters.saveNow();
        GBV._GBV._gui.saveNow();
        Audio.instance.saveNow();
        GBV.saveNow();
        saveTimers();
        saveDate();
        saveScriptQue();
        MainMenuController.instance.saveNow();
    }
    
    /// <summary>
    /// Slot "0" maps to SaveFile0.xml, the file autoSave and createNewSaveFile write.
    /// </summary>
    public static void loadAutoSave()
    {
        loadSaveFile("0");
    }
    /// <summary>
    /// A smaller set of the calls in manualSave: active room, characters and GBV. Like manualSave,
    /// it changes only the tree in memory.
    /// </summary>
    public static void afterRoomSave()
    {
        GBV._GBV._rm._activeroom.GetComponent<Room>().saveRoom();
        GBV._GBV.characters.saveNow();
        GBV.saveNow();
    }

    public static bool isReadyToSave()
    {
        return readyToSave;
    }

    public static bool isReadyToLoad()
    {
        return readyToSave;
    }

    /// <summary>
    /// activeDialogID is not created by createNewSaveFile, so it has to have been written into the
    /// Dialogs node before this runs. The -1 result stands only for the case where no document
    /// exists.
    /// </summary>
    public static int getDialogToStartWith()
    {
        if (instance.currentFile != null)
        {
            return int.Parse(getDialogManagerNode().Attributes["activeDialogID"].Value);
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Returns an element owned by currentFile but not attached to it; the caller has to append it,
    /// as saveScriptQue does.
    /// </summary>
    public static XmlNode createElementNode(string name)
    {
        if (instance.currentFile != null)
        {
            return instance.currentFile.CreateElement(name);
        }
        return null;
    }

    /// <summary>
    /// Same as createElementNode, for a detached attribute that the caller appends.
    /// </summary>
    public static XmlAttribute createAttribute(string name)
    {
        if (instance.currentFile != null)
        {
            return instance.currentFile.CreateAttribute(name);
        }
        return null;
    }

    /// <summary>
    /// The character name becomes both an XPath step and an element name, so it has to be a valid
    /// XML name. A new node carries only saved="False"; attributes such as _currentRoomID and Name
    /// are left to the character's own saving.
    /// </summary>
    public static XmlNode getCharacterNode(string charName)
    {
        if (instance.currentFile != null)
        {
            XmlNode character = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Characters/" + charName);

            //if the character doesn't have a save file node, create one
            if (character == null)
            {
                XmlNode charactersNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Characters");
                character = instance.currentFile.CreateElement(charName);
                charactersNode.AppendChild(character);

                //create saved attributes
                XmlAttribute charSaved = instance.currentFile.CreateAttribute("saved");
                charSaved.Value = false.ToString();
                character.Attributes.Append(charSaved);
            }
            return character;
        }
        return null;
    }

    //this function gets every saved character that is in the room the player is in
    public static void checkRoomsCharacters()
    {
        if (instance.currentFile != null)
        {
            XmlNode characters = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Characters");
            if (characters != null)
            {
                foreach (XmlNode character in characters)
                {
                    if (character != null)
                    {
                        // The room ID is parsed from its string form and compared with
                        // RoomManager.ActiveRoom; only matching characters are handed on.
                        if (int.Parse(character.Attributes.GetNamedItem("_currentRoomID").Value) == RoomManager.ActiveRoom)
                        {
                            // The CharacterManager is looked up again on the "Characters" object
                            // for each match, and the character's Name attribute is passed to it.
                            GameObject.Find ("Characters").GetComponent<CharacterManager>().getCharacter( character.Attributes.GetNamedItem("Name").Value);
                        }
                    }
                }
            }
        }
    }

    public static XmlNode getRoomManagerNode()
    {
        if (instance.currentFile != null)
        {
            return (instance.currentFile as XmlNode).SelectSingleNode("SaveData/RoomManager");
        }
        return null;
    }

    public static XmlNode getGBVNode()
    {
        if (instance.currentFile != null)
        {
            return (instance.currentFile as XmlNode).SelectSingleNode("SaveData/GBV");
        }
        return null;
    }

    /// <summary>
    /// Returns the Dialogs container itself, the same node that getDialogToStartWith reads
    /// activeDialogID from.
    /// </summary>
    public static XmlNode getDialogManagerNode()
    {
        if (instance.currentFile != null)
        {
            return (instance.currentFile as XmlNode).SelectSingleNode("SaveData/GUI/Dialogs");
        }
        return null;
    }

    /// <summary>
    /// Builds a default skeleton for an unseen room: the three flags are "False", ID is "-1", and
    /// there are empty Hotspots, Regions, Objects and WalkableAreas containers. With ID at -1,
    /// hasBeenInRoom cannot find the room by its real number until the room's own save code sets
    /// ID.
    /// </summary>
    public static XmlNode getRoomNode(string roomName)
    {
        if (instance.currentFile != null)
        {
            XmlNode roomNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Rooms/" + roomName);

            //if the room doesn't have a save file node, create one
            if (roomNode == null)
            {
                XmlNode roomsNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Rooms");
                roomNode = instance.currentFile.CreateElement(roomName);

                //create saved attributes
                XmlAttribute att = instance.currentFile.CreateAttribute("HasPlayerBeenInRoom"); 
                att.Value = false.ToString();
                roomNode.Attributes.Append(att);
                att = instance.currentFile.CreateAttribute("FadeInDone");
                att.Value = false.ToString();
                roomNode.Attributes.Append(att);
                att = instance.currentFile.CreateAttribute("saved"); 
                att.Value = false.ToString();
                roomNode.Attributes.Append(att);
                att = instance.currentFile.CreateAttribute("ID");
                att.Value = (-1).ToString();
                roomNode.Attributes.Append(att);

                XmlNode hsNode = instance.currentFile.CreateElement("Hotspots");
                roomNode.AppendChild(hsNode);
                hsNode = instance.currentFile.CreateElement("Regions");
                roomNode.AppendChild(hsNode);
                hsNode = instance.currentFile.CreateElement("Objects");
                roomNode.AppendChild(hsNode);
                hsNode = instance.currentFile.CreateElement("WalkableAreas");
                roomNode.AppendChild(hsNode);

                roomsNode.AppendChild(roomNode);
            }
            return roomNode;
        }
        return null;
    }

    public static XmlNode getInventoryNode()
    {
        if (instance.currentFile != null)
        {
            XmlNode intentoryNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/GUI/Inventory");
            return intentoryNode;
        }
        return null;
    }

    public static XmlNode getGUINode()
    {
        if (instance.currentFile != null)
        {
            XmlNode guiNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/GUI");
            return guiNode;
        }
        return null;
    }

    /// <summary>
    /// Same get-or-create pattern as getCharacterNode, placed under GUI/Dialogs, with only a
    /// saved="False" attribute on a new node.
    /// </summary>
    public static XmlNode getDialogNode(string dialogName)
    {
        if (instance.currentFile != null)
        {
            XmlNode dialogNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/GUI/Dialogs/" + dialogName);

            //if the dialog doesn't have a save file node, create one
            if (dialogNode == null)
            {
                XmlNode dialogsNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/GUI/Dialogs");
                dialogNode = instance.currentFile.CreateElement(dialogName);
                dialogsNode.AppendChild(dialogNode);

                //create saved attributes
                XmlAttribute charSaved = instance.currentFile.CreateAttribute("saved");
                charSaved.Value = false.ToString();
                dialogNode.Attributes.Append(charSaved);
            }
            return dialogNode;
        }
        return null;
    }

    // Creates a new XML tree for saving stuff
    public void createNewSaveFile()
    {
        currentFile = new XmlDocument();
        XmlNode node = currentFile.CreateXmlDeclaration("1.0", "UTF-8", null);
        currentFile.AppendChild(node);

        node = currentFile.CreateElement("SaveData");
        currentFile.AppendChild(node);
        XmlAttribute ID = currentFile.CreateAttribute("ID");
        node.Attributes.Append(ID);
        ID.Value = 0.ToString();
        XmlAttribute saveName = currentFile.CreateAttribute("Name");
        node.Attributes.Append(saveName);
        saveName.Value = autoSaveName;        
        XmlAttribute date = currentFile.CreateAttribute("Date");
        node.Attributes.Append(date);
        date.Value = DateTime.Now.ToString();

        XmlNode gbvNode = currentFile.CreateElement("GBV");
        node.AppendChild(gbvNode);
        XmlAttribute saved = currentFile.CreateAttribute("saved");
        gbvNode.Attributes.Append(saved);
        saved.Value = false.ToString();

        XmlNode roomMNode = currentFile.CreateElement("RoomManager");
        node.AppendChild(roomMNode);
        XmlAttribute roomMSaved = currentFile.CreateAttribute("saved");
        roomMNode.Attributes.Append(roomMSaved);
        roomMSaved.Value = false.ToString();
        XmlAttribute nonstaticRID = currentFile.CreateAttribute("nonstaticActiveRoom");
        roomMNode.Attributes.Append(nonstaticRID);
        nonstaticRID.Value = (-1).ToString();

        XmlNode roomsNode = currentFile.CreateElement("Rooms");
        node.AppendChild(roomsNode);

        XmlNode guiNode = currentFile.CreateElement("GUI");
        node.AppendChild(guiNode);
        XmlAttribute guiSaved = currentFile.CreateAttribute("saved");
        guiNode.Attributes.Append(guiSaved);
        guiSaved.Value = false.ToString();
        XmlAttribute dialogsON = currentFile.CreateAttribute("dialogsON");
        guiNode.Attributes.Append(dialogsON);
        dialogsON.Value = false.ToString();
        XmlAttribute guiON = currentFile.CreateAttribute("guiON");
        guiNode.Attributes.Append(guiON);
        guiON.Value = true.ToString();

        XmlNode invNode = currentFile.CreateElement("Inventory");
        guiNode.AppendChild(invNode);
        XmlAttribute invSaved = currentFile.CreateAttribute("saved");
        invNode.Attributes.Append(invSaved);
        invSaved.Value = false.ToString();

        XmlNode dialogsNode = currentFile.CreateElement("Dialogs");
        guiNode.AppendChild(dialogsNode);

        XmlNode charsNode = currentFile.CreateElement("Characters");
        node.AppendChild(charsNode);

        XmlNode timersNode = currentFile.CreateElement("Timers");
        node.AppendChild(timersNode);

        XmlNode scriptManagerNode = currentFile.CreateElement("ScriptManager");
        node.AppendChild(scriptManagerNode);       


         // The blank tree is written straight to SaveFile0.xml, so starting fresh replaces
         // whatever auto-save was on disk. The directory is created first because StreamWriter
         // does not create folders.
         TextWriter textWriter;
         if (!Directory.Exists(Application.persistentDataPath + "/SaveGames/"))
         {
            Directory.CreateDirectory(Application.persistentDataPath + "/SaveGames/");
         }
         textWriter = new StreamWriter(Application.persistentDataPath + "/SaveGames/SaveFile0.xml");
            

        currentFile.Save(textWriter);

        textWriter.Close();
    }

    public static void printDocument()
    {
    }

    // Creates a new blank save (no file)
    
    public static void createNewSave()
    {
        if (instance != null)
        {
            instance.createNewSaveFile();
            readyToSave = true;
        }
    }

    /// <summary>
    /// The ID goes straight into the file name, so "0" removes the auto-save. When the file is not
    /// there, nothing happens.
    /// </summary>
    public static void removeSaveGame(String id)
    {
        if (File.Exists(Application.persistentDataPath + "/SaveGames/SaveFile" + id + ".xml"))
        {
            File.Delete(Application.persistentDataPath + "/SaveGames/SaveFile" + id + ".xml");
        }
    }
    /// <summary>
    /// readyToSave is set before the existence check, so both branches end ready. A missing slot
    /// falls back to a new tree, which also overwrites SaveFile0.xml. This only replaces
    /// currentFile; loadTimers and loadQue have to be called separately to push the data back into
    /// the game.
    /// </summary>
    public static void loadSaveFile(String id)
    {
        readyToSave = true;  
        if (File.Exists(Application.persistentDataPath + "/SaveGames/SaveFile" + id + ".xml"))
        {   // Read file
            TextReader textReader = new StreamReader(Application.persistentDataPath + "/SaveGames/SaveFile" + id + ".xml");      

            instance.currentFile = new XmlDocument();
            // With no resolver, no external DTDs or entities are fetched while the file is parsed.
            instance.currentFile.XmlResolver = null;
            instance.currentFile.Load(textReader);
            textReader.Close();
            // The loaded document becomes the auto-save, so its name and ID are reset:
            (instance.currentFile as XmlNode).SelectSingleNode("SaveData").Attributes["Name"].Value = autoSaveName;                                    
            (instance.currentFile as XmlNode).SelectSingleNode("SaveData").Attributes["ID"].Value = 0.ToString();                      
        }
        else
        {
            instance.createNewSaveFile();
        }   
    }

    /// <summary>
    /// GetUpperBound(0) is the last row index, so a 3x2 _timers array gives timer0..timer2. Column
    /// 0 goes to tm1 and column 1 to tm2. Existing elements and attributes are reused, so repeated
    /// saves update values instead of adding duplicates.
    /// </summary>
    public static void saveTimers()
    {
        XmlNode timersNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Timers");
        for (int i = 0; i <= MainScript.instance._timers.GetUpperBound(0); i++)
        {   
            XmlNode t = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Timers/timer" + i);
            if (t == null)
            {                          
                t = instance.currentFile.CreateElement("timer" + i);           
                timersNode.AppendChild(t);
            }
           
            if (t.Attributes["tm1"] == null)            
            {           
                XmlAttribute timer = instance.currentFile.CreateAttribute("tm1"); 
                timer.Value = MainScript.instance._timers[i,0].ToString();
                t.Attributes.Append(timer);
            }
            else
            {
                t.Attributes["tm1"].Value = MainScript.instance._timers[i,0].ToString();
            }
            if (t.Attributes["tm2"] == null)
            {
                XmlAttribute timer2 = instance.currentFile.CreateAttribute("tm2"); 
                timer2.Value = MainScript.instance._timers[i,1].ToString();
                t.Attributes.Append(timer2);
            }
            else
            {
                t.Attributes["tm2"].Value = MainScript.instance._timers[i,1].ToString();                
            }
        }     
    }
    // loads timers from the save file
    public static void loadTimers()
    {
          XmlNode timersNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Timers");
           for (int i = 0; i <= MainScript.instance._timers.GetUpperBound(0); i++)
            {   
                XmlNode t = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/Timers/timer" + i);              
                if (t == null)  // doesn't exist; we're done!
                {
                    return;
                }
                if (t.Attributes == null)
                {
                    // Error occurred; *some* timer has no attributes.
                    Debug.LogError ("Error in loadTimers(): Attribute[\"tm1\"]!");                    
                }
                else
                {
                    MainScript.instance._timers[i,0] = float.Parse(t.Attributes["tm1"].Value);
                }
                if (t.Attributes == null)
                {
                    // Error occurred; *some* timer has no attributes.
                    Debug.LogError ("Error in loadTimers(): Attribute[\"tm2\"]!");                    
                }
                else
                {
                    MainScript.instance._timers[i,1] = float.Parse(t.Attributes["tm2"].Value);
                }
            }       
    }

    /// <summary>
    /// Stores the parallel lists as numbered attributes: four child elements get Att0..Att{n-1},
    /// and each entry's parameter list becomes a List{i} element with its own Att0... For example,
    /// a two-entry queue whose first entry has parameters "a" and "b" gives List0 with Att0="a",
    /// Att1="b" and an empty List1.
    /// </summary>
    public static void saveScriptQue()
    {      
        XmlNode managerNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/ScriptManager");
        // The old node is removed rather than edited, so attributes left over from a longer
        // earlier queue cannot survive into this save.
        if (managerNode != null)
        {
            (instance.currentFile as XmlNode).SelectSingleNode("SaveData").RemoveChild(managerNode);
        }

        managerNode = createElementNode("ScriptManager");
        (instance.currentFile as XmlNode).SelectSingleNode("SaveData").AppendChild(managerNode);

        XmlNode queNode = createElementNode("scriptQueue");     
        XmlAttribute att;
        managerNode.AppendChild(queNode);     
        XmlNode actorNode = createElementNode("scriptActor");       
        managerNode.AppendChild(actorNode);       
        XmlNode blockNode = createElementNode("scriptBlocking");
        managerNode.AppendChild(blockNode);
        XmlNode whileNode = createElementNode("scriptWhileFunction");       
        managerNode.AppendChild(whileNode);
        XmlNode paramsNode = createElementNode("scriptParams");
        managerNode.AppendChild(paramsNode);

        // The loop bound is scriptQueue.Count, and the same index is used on scriptActor,
        // scriptBlocking, scriptWhileFunction and scriptParams, so each of those needs at least
        // that many entries.
        for (int i = 0; i < ScriptManager._sm.scriptQueue.Count; i++)
        {
         
            queNode = managerNode.SelectSingleNode("scriptQueue");
            att = createAttribute("Att" + i);           
            queNode.Attributes.Append(att);
            att.Value = ScriptManager._sm.scriptQueue[i];


            actorNode = managerNode.SelectSingleNode("scriptActor");
            att = createAttribute("Att" + i);           
            actorNode.Attributes.Append(att);
            att.Value = ScriptManager._sm.scriptActor[i];

            blockNode = managerNode.SelectSingleNode("scriptBlocking");
            att = createAttribute("Att" + i);           
            blockNode.Attributes.Append(att);
            att.Value = ScriptManager._sm.scriptBlocking[i].ToString();

            whileNode = managerNode.SelectSingleNode("scriptWhileFunction");
            att = createAttribute("Att" + i);           
            whileNode.Attributes.Append(att);
            att.Value = ScriptManager._sm.scriptWhileFunction[i].ToString();

            List<string> paramsList = ScriptManager._sm.scriptParams[i];
            paramsNode = managerNode.SelectSingleNode("scriptParams");
            XmlNode listNode = createElementNode("List" + i);
            paramsNode.AppendChild(listNode);
            for (int j = 0; j < paramsList.Count; j++)
            {
                att = createAttribute("Att" + j);           
                listNode.Attributes.Append(att);
                att.Value = paramsList[j];               
            }

        }
    }

    /// <summary>
    /// The reverse of saveScriptQue: for each element it reads Att0..Att{Count-1}, which relies on
    /// the attribute names running from Att0 with no gaps, as that method writes them. Because
    /// saveScriptQue always writes five children, an empty queue still loads and sets empty lists;
    /// only a missing or childless node leaves the ScriptManager._sm lists unchanged.
    /// </summary>
    public static void loadQue()
    {
        XmlNode managerNode = (instance.currentFile as XmlNode).SelectSingleNode("SaveData/ScriptManager");      
        List<List<string>> pList = new List<List<string>>();
        if (managerNode != null && managerNode.ChildNodes.Count > 0)
        {
            XmlNode t;
            List<string> temp;
            List<bool> tempBool;
            t = managerNode.SelectSingleNode("scriptQueue");
            temp = new List<string>();
            for (int i = 0; i < t.Attributes.Count; i++)
            {               
                temp.Add(t.Attributes["Att" + i].Value);
            }
            ScriptManager._sm.scriptQueue = temp;

            t = managerNode.SelectSingleNode("scriptActor");
            temp = new List<string>();
            for (int i = 0; i < t.Attributes.Count; i++)
            {               
                temp.Add(t.Attributes["Att" + i].Value);
            }
            ScriptManager._sm.scriptActor = temp;


            t = managerNode.SelectSingleNode("scriptBlocking");
            tempBool = new List<bool>();
            for (int i = 0; i < t.Attributes.Count; i++)
            {               
                // bool.Parse takes the "True"/"False" strings that bool.ToString() produced when
                // saving.
                tempBool.Add(bool.Parse(t.Attributes["Att" + i].Value));
            }
            ScriptManager._sm.scriptBlocking = tempBool;

            t = managerNode.SelectSingleNode("scriptWhileFunction");
            tempBool = new List<bool>();
            for (int i = 0; i < t.Attributes.Count; i++)
            {               
                tempBool.Add(bool.Parse(t.Attributes["Att" + i].Value));
            }
            ScriptManager._sm.scriptWhileFunction = tempBool;

            t = managerNode.SelectSingleNode("scriptParams");        
            // Each List{i} is found by name in index order, so pList keeps the same position as
            // the queue entry it belongs to.
            for (int i = 0; i < t.ChildNodes.Count; i++)
            {
                string name = "List" + i.ToString();
                XmlNode child = t.SelectSingleNode(name);
                temp = new List<string>();
                for (int j = 0; j < child.Attributes.Count; j++)
                {
                    temp.Add(child.Attributes["Att" + j].Value);
                }
                pList.Add(temp);
            }          
            ScriptManager._sm.scriptParams = pList;
        }       
    }
   

    // Saves to file. This saves whatever's in the xml document currently loaded. But this does the WRITING of the file.
    public static void writeSaveFile(String name, String id)
    {
        autoSave();

        // Without a prior getSaveFileNames scan highestFileID is still 1, so the first new slot
        // becomes 2, because slot 0 is the auto-save and the counter starts at 1.
        if (id == null || id == string.Empty)
        {
            highestFileID++;
            id = highestFileID.ToString();
        }
      
         manualSave();
        (instance.currentFile as XmlNode).SelectSingleNode("SaveData").Attributes["Name"].Value = name;                
        (instance.currentFile as XmlNode).SelectSingleNode("SaveData").Attributes["ID"].Value = id;
        
        TextWriter textWriter;
        if (!Directory.Exists(Application.persistentDataPath + "/SaveGames/"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/SaveGames/");
        }
        textWriter = new StreamWriter(Application.persistentDataPath + "/SaveGames/SaveFile" + id + ".xml");

        instance.currentFile.Save(textWriter);

        textWriter.Close();

        (instance.currentFile as XmlNode).SelectSingleNode("SaveData").Attributes["Name"].Value = autoSaveName;
        (instance.currentFile as XmlNode).SelectSingleNode("SaveData").Attributes["ID"].Value = 0.ToString();      
    }

    
    /// <summary>
    /// Does nothing when no tree exists; otherwise it refreshes the tree through manualSave and
    /// writes it over SaveFile0.xml.
    /// </summary>
    public static void autoSave()
    {
        if (instance.currentFile != null)
        {
            manualSave();
            TextWriter textWriter;
            if (!Directory.Exists(Application.persistentDataPath + "/SaveGames/"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/SaveGames/");
            }
            textWriter = new StreamWriter(Application.persistentDataPath + "/SaveGames/SaveFile0.xml");

            instance.currentFile.Save(textWriter);

            textWriter.Close();
        }
    }

    // This does the READING of the save files from the directory.
    public static String[,] getSaveFileNames()    
    {
        String[,]  r = null;
        DirectoryInfo dir;
        FileSystemInfo[] infoArray;
        try {
            if (Directory.Exists(Application.persistentDataPath + "/SaveGames"))
            {   // Read file
                dir = new DirectoryInfo(Application.persistentDataPath + "/SaveGames");
                infoArray = dir.GetFileSystemInfos();
                if (infoArray == null || infoArray.Length == 0)
                    return null;
            }
            else
            {                
                return null;
            }
        }
        catch (IOException) { return null; }
        catch (UnityException) { return null; }        
        
        List<String> fileIDs = new List<String>();
        List<String> fileNames = new List<String>();
        if (infoArray.Length > 0)
        {
            String fileID = string.Empty;
            String fileName = string.Empty;
            // The floor of 1 means that with only the auto-save present, the next new slot from
            // writeSaveFile is 2.
            int highest = 1; // Start at 1 because the autosave is 0
            for (int i = 0; i < infoArray.Length; i++)
            {
                try {
                    TextReader textReader = new StreamReader(Application.persistentDataPath + "/SaveGames/" + infoArray[i].Name);

                    XmlDocument file = new XmlDocument();
                    file.XmlResolver = null;
                    file.Load(textReader);
                    textReader.Close();
                    // Files that are valid XML but have no SaveData root are skipped, along with
                    // files that fail to read or parse.
                    if (file.SelectSingleNode("SaveData") == null)
                        continue;                            
                        
                    fileID = file.SelectSingleNode("SaveData").Attributes["ID"].Value;
                    fileName = file.SelectSingleNode("SaveData").Attributes["Name"].Value;
                    if (int.Parse(fileID) > highest)
                        highest = int.Parse(fileID);
                }
                catch (XmlException) { continue; }
                catch (IOException) { continue; }
                catch (UnityException) { continue; }

                    // Reached only when the try block finished, so each added ID and name come
                    // from the same file.
                    fileIDs.Add(fileID);
                    fileNames.Add(fileName);    
            }
            highestFileID = highest;
        }
        if (fileIDs.Count > 0)
        {
        // Bubble sort by ID, so the files are displayed in order:
            if (fileIDs.Count > 1) {
            // IDs are compared as integers, so "9" sorts before "10". The name list is swapped in
            // the same step so each name stays paired with its ID.
            bool swap = true;
            while (swap)
            {
                swap = false;
                for (int i = 0; i < fileIDs.Count - 1; i++)
                {
                    if (int.Parse(fileIDs[i]) > int.Parse(fileIDs[i + 1]))
                    {
                        swap = true;
                        String tempString = fileIDs[i + 1];
                        fileIDs[i + 1] = fileIDs[i];
                        fileIDs[i] = tempString;

                        tempString = fileNames[i + 1];
                        fileNames[i + 1] = fileNames[i];
                        fileNames[i] = tempString;
                    }
                }
            }
            }
            r = new String[fileIDs.Count, 2];
            for (int i = 0; i < fileIDs.Count; i++)
            {
                r[i, 0] = fileIDs[i];
                r[i, 1] = fileNames[i];
            }
            return r;       
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Builds one text block: for name "x" and {a, b} the result is "Printing Start: x", "[0]: a",
    /// "[1]: b" and "Printing End: x", each followed by a newline.
    /// </summary>
    public static string printArray(object[] arr, string name)
    {
        string r = string.Empty;
        r += "Printing Start: " + name + "\n";
        for (int i = 0; i < arr.Length; i++)
        {
             r += "[" + i + "]: " + arr[i] + "\n";
        }
        r += "Printing End: " + name + "\n";
        return r;        
    }
    
    #region Settings


    // Stuff for the settings XML file:
    static private void loadSettings()
    {
        if (File.Exists(Application.persistentDataPath + "/fester.xml"))
        {   //  File exists, so  Read it
            TextReader textReader = new StreamReader(Application.persistentDataPath + "/fester.xml");

            instance.settingsFile.XmlResolver = null;
            instance.settingsFile.Load(textReader);
            textReader.Close();
        }
        else
        {   // The file doesn't exist, so we create it.
            createSettings();
        }           
    }
    /// <summary>
    /// The defaults are TextSpeed "1", Music and Sfx "True", TextSpeedSetting "2", plus an empty
    /// GlobalSettings element. Assigning a new XmlDocument clears any earlier content.
    /// </summary>
    static private void createSettings()
    {
        instance.settingsFile = new XmlDocument();
        XmlDocument xmlDoc = instance.settingsFile;
        
        XmlNode node = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
        xmlDoc.AppendChild(node);

        node = xmlDoc.CreateElement("Settings");        
        xmlDoc.AppendChild(node); 
             
        XmlNode gameSettings = xmlDoc.CreateElement("GameSettings");
        node.AppendChild(gameSettings);

        XmlAttribute attr;
        attr = xmlDoc.CreateAttribute("TextSpeed");
        gameSettings.Attributes.Append(attr);
        attr.Value = 1f.ToString();
        attr = xmlDoc.CreateAttribute("Music");
        gameSettings.Attributes.Append(attr);
        attr.Value = true.ToString();
        attr = xmlDoc.CreateAttribute("Sfx");
        gameSettings.Attributes.Append(attr);
        attr.Value = true.ToString();
        attr = xmlDoc.CreateAttribute("TextSpeedSetting");
        gameSettings.Attributes.Append(attr);
        attr.Value = 2.ToString();

        XmlNode globalSettings = xmlDoc.CreateElement("GlobalSettings");
        node.AppendChild(globalSettings);     
    }

    /// <summary>
    /// Returns the live GameSettings element, so callers can edit its attributes in place; the
    /// edits persist only through saveSettings.
    /// </summary>
    public static XmlNode getGameSettings()
    {
        if (instance != null)
        {
            return (instance.settingsFile as XmlNode).SelectSingleNode("Settings/GameSettings");
        }
        return null;
    }
    /// <summary>
    /// Overwrites fester.xml with the whole settings tree in memory, including the defaults when
    /// the tree was built by createSettings.
    /// </summary>
    public static void saveSettings()
    {
        TextWriter textWriter = new StreamWriter(Application.persistentDataPath + "/fester.xml");

        instance.settingsFile.Save(textWriter);

        textWriter.Close();
    }
    #endregion
}

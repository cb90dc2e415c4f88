/*
 * Loads name/id pairs from the space-separated "characterNames" text resource, registers this
 * manager on GBV._GBV, and then creates characters on demand from resources named after them.
 * DirtyStart must run before getCharacter, because names not yet loaded are rejected. Created
 * characters become children of this object, and their sprite fonts are moved under speechBubbles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CharacterManager : MonoBehaviour {

    public GameObject[] characters;

    public SortedList<int, Character> _characters = new SortedList<int, Character>();
    public SortedList<int, string> _characterNames = new SortedList<int, string>();

    private TextAsset VNtextAsset;
    public string[] strCheck;

    public Transform speechBubbles;

    public GUISkin hackSkin;

    public CharacterManager() {
        
    }

    public void DirtyStart() {
        VNtextAsset = Resources.Load("characterNames") as TextAsset;

        if ( VNtextAsset != null ) {
            strCheck = VNtextAsset.text.Split(new char[] { ' '});
        }
        
        // Each name is followed by its id, so "Anna 3 Ben 5" maps 3 to Anna and 5 to Ben; a lone
        // trailing token is skipped, and a repeated id makes Add throw.
        for ( int i = 0; i + 1 < strCheck.Length; i+=2) {
            _characterNames.Add(int.Parse(strCheck[i + 1]), strCheck[i]);
        }

        GBV._GBV.characters = this;

        speechBubbles.transform.localPosition = new Vector3(0,0,0);
    }

    public Character getCharacter(string charactername) {

        int i = 0;

        if (!_characterNames.ContainsValue( charactername ) ) {
            Debug.LogError("Character name not found. Id: " + charactername );
        } else { 
            // A child with that name is reused, so each character is instantiated only once.
            if ( transform.FindChild( charactername ) == null ) {

                GameObject newCharacter = (GameObject)Instantiate( Resources.Load(charactername, typeof(GameObject)));
                newCharacter.name = charactername;
                newCharacter.transform.parent = gameObject.transform;

                Character go = newCharacter.GetComponent<Character>();

                exSpriteFont _exSpriteFont = go.gameObject.GetComponentInChildren<exSpriteFont>();

                go.myExSpriteFont = _exSpriteFont;

                if ( go.myExSpriteFont != null ) {
                    // The skin is assigned only when a sprite font was found.
                    _exSpriteFont.transform.parent = speechBubbles;

                    go.myHackSkin = hackSkin;
                }

                // Characters are keyed by the component's own Id, not the id from the name file.
                i = go.Id;
                _characters.Add(i, go);
                _characters[i].DirtyStart();

                RenderOrderManager.instance.Reset();
            
                return _characters[i];

            } else {

                return transform.FindChild( charactername ).GetComponent<Character>();
            }
        }
        // Names missing from the file log an error and return null.
        return null;
    }

    public void ClearSpeechBubbles() {
        foreach ( Character chara in _characters.Values ) {
            if ( chara != null ) {
                if ( chara.myExSpriteFont != null  ) {
                    chara.myExSpriteFont.text = string.Empty;
                }
            }
        }
    }

    public void saveNow() {
        Character[] characters = gameObject.GetComponentsInChildren<Character>();

        foreach (Character c in characters) c.saveNow();
    }
}

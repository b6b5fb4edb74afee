/*
 * Holds the global settings that gameDataSaveLoad writes as XML; XmlSerializer uses DataGame's
 * public fields and parameterless constructor, not the ISerializable methods.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using UnityEngine;

// This class stores all globar user data
[System.Serializable]
public class saveDataStructure : ISerializable
{
    public DataGame dataGame = new DataGame();

    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
    }

    [System.Serializable]
    public class DataGame : ISerializable
    {
        public string FirstPlayDate;

        public bool TimeBombActive;
        public bool FullScreenMode;

        public bool music;
        public bool sound;

        public float musicVolume;
        public float soundVolume;

        public string lastUser;

        public List<string> Username = new List<string>();

        /// <summary>
        /// Defaults on first run: full screen, music and sound on, music volume 0.5, sound volume
        /// 0.75 and no last user.
        /// </summary>
        public DataGame()
        {
            FirstPlayDate = "2013.1.10";
            TimeBombActive = false;
            FullScreenMode = true;
            music = true;
            sound = true;
            musicVolume = 0.5f;
            soundVolume = 0.75f;
            lastUser = String.Empty;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
        }
    }
}

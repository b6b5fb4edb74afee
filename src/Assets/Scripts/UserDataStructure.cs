/*
 * Describes the persisted user progress: DataUser holds an AllLevel block with an unlock value,
 * the last level played, a new-achievement flag and a per-level list of star, score and played
 * entries, plus an Achievement block of flags and counters. The constructor opens level 1, and the
 * list and arrays stay null until SaveValue.loadVariable fills them.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using UnityEngine;

// This class stores all current user data
[System.Serializable]
public class UserDataStructure : MonoBehaviour
{
    public DataUser dataUser = new DataUser();

    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
    }

    [System.Serializable]
    public class DataUser : ISerializable
    {
        public AllLevel dataAllLevel = new AllLevel();
        public Achievement dataAchievement = new Achievement();
        public DataUser()
        {
            dataAllLevel.unlocked = 1;
            dataAllLevel.lastLevelPlay = 0;
            dataAllLevel.new_ach = false;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
        }

        #region User Data Structure
        public struct Achievement
        {
            public bool[] achieve;
            public int[] current;
        }

        public struct AllLevel
        {
            public int unlocked;
            public int lastLevelPlay;
            public bool new_ach;
            public List<LevelInfo> dataLevelInfo;
            /// <summary>
            /// A struct, so every list assignment stores a copy.
            /// </summary>
            public struct LevelInfo
            {
                public int level;
                public int star;
                public int score;
                public bool sudahMain;
            }
        }
        #endregion
    }
}

/*
 * Defines the level layouts that gameSaveLoad reads and writes as XML, with SusunanSoal holding a
 * list of LevelDetail, one per level. Each LevelDetail carries plain int and string fields, a flat
 * int list in mapping, and lists of small structs such as WolfDetail, FanDetail and SpringDetail
 * that hold grid positions, direction strings or a rotation. XmlSerializer works from the public
 * fields and parameterless constructors, so the empty ISerializable members take no part in
 * reading or writing.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class saveSoalStructure : ISerializable
{
    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
    }
  
    [System.Serializable]
    public class SusunanSoal : ISerializable
    {
        /// <summary>
        /// Starts empty, so a file written when none existed holds no levels.
        /// </summary>
        public List<LevelDetail> dataLevel = new List<LevelDetail>();

        public SusunanSoal()
        {
       
        }

        public SusunanSoal(SerializationInfo info, StreamingContext ctxt)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
        }

        public class LevelDetail
        {
            
            #region OBJEK
            public int tipeLatar;
            public int jenisLatar;
            public int levelGame;

            /// <summary>
            /// A flat list of ints; XmlSerializer writes one element per value, so its length and
            /// order survive a save and load.
            /// </summary>
            public List<int> mapping = new List<int>();

            //SWINE
            public string arahPandangSwine;

            //PINTU
            public int koorXPintu;
            public int koorYPintu;
            public string arahMenujuPintu;
            public bool pintuTertutup;

            //TUAS PINTU
            public int koorXTuasPintu;
            public int koorYTuasPintu;
            public string arahTuasPintu;

            //TUAS LASER
            public int koorXTuasLaser;
            public int koorYTuasLaser;
            public string arahTuasLaser;
            #endregion OBJEK

            /// <summary>
            /// This and the lists below start empty, so a level without that kind of object keeps
            /// an empty list instead of null.
            /// </summary>
            public List<WolfDetail> dataWolf = new List<WolfDetail>();

            // Save data Fan
            public List<FanDetail> dataFan = new List<FanDetail>();

            // Save data Spring
            public List<SpringDetail> dataSpring = new List<SpringDetail>();

            // Save data Portal
            public List<PortalDetail> dataPortal = new List<PortalDetail>();

            // Save data Escalator
            public List<EscalatorDetail> dataEscalator = new List<EscalatorDetail>();

            // Save for LASER
            public List<LaserDetail> dataLaser = new List<LaserDetail>();

            // Save for scout
            public List<ScoutDetail> dataScout = new List<ScoutDetail>();

            // Save for wall
            public List<WallDetail> dataWall = new List<WallDetail>();
        
            #region class Objek
            /// <summary>
            /// Unlike the lists in LevelDetail, patroliPathX and patroliPathY have no initializer,
            /// so a WolfDetail made in code holds null in both until they are assigned.
            /// </summary>
            public struct WolfDetail
            {
                public string arahPandangWolf;
                public List<int> patroliPathX;
                public List<int> patroliPathY;
            }

            public struct FanDetail
            {
                public string ArahAngin;
                public int fanX;
                public int fanY;
            }

            public struct SpringDetail
            {
               public string arahSpring;
            }

            public struct PortalDetail
            {
               public int portalX;
               public int portalY;
            }

            public struct EscalatorDetail
            {
                
                public string arahEscalator;
            }

            public struct LaserDetail
            {
                public int laserX;
                public int laserY;
               public string arahLaser;
            }

            public struct ScoutDetail
            {
               public int scoutX;
               public int scoutY;
               public string arahScout;
            }
            public struct WallDetail
            {
               public int rotateZ;
            }
            #endregion 
        }
    }
}

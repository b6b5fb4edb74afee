/*
 * Keeps one cached settings object in a static field and persists it as XML in a text file under
 * Application.persistentDataPath. The first read of _DataGame runs startCheck, which sets the file
 * path, puts defaults in place and calls Load. LoadXML then replaces the defaults with the file's
 * contents or, when no file exists yet, writes the defaults through Save. Save serializes the
 * cache to a UTF-8 string and rewrites the whole file. Errors in Load and Save are logged instead
 * of thrown, so a failed load leaves the defaults in place.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Class handle the process of Save Data, Load Data, etc. For Global Data.
/// </summary>
public class gameDataSaveLoad
{
    #region Fields
    /// <summary>
    /// Set only in startCheck, so Save, Load and resetGameData depend on startCheck having run
    /// first.
    /// </summary>
    static string _FileLocation = string.Empty;
    static string _FileName = "GameDataPTB.txt";
    protected static saveDataStructure.DataGame dataGame = null;
    static string _data = string.Empty;
    /// <summary>
    /// A call made while the same operation is running returns without doing anything; finally
    /// resets the flag even after an exception.
    /// </summary>
    static bool isSaving = false;
    static bool isLoading = false;
    #endregion

    #region Public Property
    public static saveDataStructure.DataGame _DataGame
    {
        get
        {
            if (dataGame == null)
                startCheck();
            return dataGame;
        }
        set
        {
            dataGame = value;
        }
    }
    #endregion

    #region Methods

    public static void startCheck()
    {
        _FileLocation = Application.persistentDataPath + "/" + _FileName;
        if (dataGame == null)
        {
            dataGame = new saveDataStructure.DataGame();
            Load();
        }
    }


    /// <summary>
    /// Function: Load Player's Data
    /// </summary>
    public static void Load()
    {
        if (!isLoading)
        {
            try
            {
                isLoading = true;
                LoadXML();
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            finally
            {
                isLoading = false;
            }
        }
    }

    /// <summary>
    /// Function: Save Player's Data
    /// </summary>
    public static void Save()
    {
        if (!isSaving)
        {
            try
            {
                isSaving = true;
                _data = SerializeObject(dataGame);
                CreateXML();
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            finally
            {
                isSaving = false;
            }
        }
    }

    static string UTF8ByteArrayToString(byte[] characters)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        string constructedString = encoding.GetString(characters);
        return (constructedString);
    }

    static byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }

    // Here we serialize our UserData object of myData
    static string SerializeObject(object pObject)
    {
        // XmlSerializer writes DataGame's public fields into a memory stream as UTF-8, and those
        // bytes are decoded back into the string that CreateXML writes.
        string XmlizedString = null;
        MemoryStream memoryStream = new MemoryStream();
        XmlSerializer xs = new XmlSerializer(typeof(saveDataStructure.DataGame));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        xs.Serialize(xmlTextWriter, pObject);
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
        return XmlizedString;
    }

    // Here we deserialize it back into its original form
    static object DeserializeObject(string pXmlizedString)
    {
        XmlSerializer xs = new XmlSerializer(typeof(saveDataStructure.DataGame));
        MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
        return xs.Deserialize(memoryStream);
    }


    static void CreateXML()
    {

        // An existing file is deleted and recreated, so each save replaces the whole file.
        FileInfo t = new FileInfo(_FileLocation);
        StreamWriter writer;
        if (!t.Exists)
        {
            writer = t.CreateText();
        }
        else
        {
            t.Delete();
            writer = t.CreateText();
        }

        writer.Write(_data);
        writer.Close();
    }

    static void LoadXML()
    {
        // With no file, Save writes the defaults startCheck just created, so the file exists from
        // the first run on.
        if (File.Exists(_FileLocation))
        {
            StreamReader r = File.OpenText(_FileLocation);
            string _info = r.ReadToEnd();
            r.Close();

            dataGame = (saveDataStructure.DataGame)DeserializeObject(_info);
        }
        else
        {
            Save();
        }
    }

    public static void resetGameData()
    {
        // Deletes the settings file and, only if it existed, rewrites the user store through
        // saveUserData; the cached settings object stays in memory.
        FileInfo t = new FileInfo(_FileLocation);
        if (t.Exists)
        {
            t.Delete();
            SaveValue.Instance.saveUserData();
        }
    }
    #endregion
}

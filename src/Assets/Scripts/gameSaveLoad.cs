/*
 * Applies the same cached XML load and save scheme to the level layouts in
 * saveSoalStructure.SusunanSoal. The first read of _DataSoal runs startCheck, which builds the
 * path from the current FILENAME, creates an empty layout set and loads. In the scene named
 * "PushTheBox - Game", loading ignores the file and parses soalStr, which other code must fill
 * before that first read. In any other scene the file is read, or an empty set is written when
 * none exists. Load and Save log errors instead of throwing them.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Class handle the process of Save Data, Load Data, etc. For Level Data.
/// </summary>
public class gameSaveLoad : MonoBehaviour
{
    #region Fields
    /// <summary>
    /// Computed only in startCheck; Save and Load use whatever path it last held.
    /// </summary>
    static string _FileLocation = string.Empty;
    static string _FileName = "SoalPTBdb.txt";
    protected static saveSoalStructure.SusunanSoal dataSoal = null;
    public static string soalStr = String.Empty;
    static string _data = string.Empty;
    /// <summary>
    /// A call made while the same operation is running returns at once; finally clears the flag
    /// even when an exception was logged.
    /// </summary>
    static bool isSaving = false;
    static bool isLoading = false;
    #endregion

    #region Public Property
    /// <summary>
    /// A new name takes effect only at the next startCheck, so Save keeps writing the old path
    /// until _DataSoal is set to null and read again.
    /// </summary>
    public static string FILENAME
    {
        get
        {
            return _FileName;
        }
        set
        {
            _FileName = value;
        }
    }
    /// <summary>
    /// Setting null makes the next get reload through startCheck.
    /// </summary>
    public static saveSoalStructure.SusunanSoal _DataSoal
    {
        get
        {
            if (dataSoal == null)
                startCheck();
            return dataSoal;
        }
        set
        {
            dataSoal = value;
        }
    }
    #endregion

    #region Methods

    public static void startCheck()
    {
        _FileLocation = Application.persistentDataPath + "/" + _FileName;
        if (dataSoal == null)
        {
            dataSoal = new saveSoalStructure.SusunanSoal();
            Load();
        }
    }


    /// <summary>
    /// Function: Load Level Data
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
    /// Function: Save Level Data
    /// </summary>
    public static void Save()
    {
        if (!isSaving)
        {
            try
            {
                isSaving = true;
                _data = SerializeObject(dataSoal);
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

    // Here we serialize our level data object
    static string SerializeObject(object pObject)
    {
        // Serializes the public fields of SusunanSoal as UTF-8 XML into memory, then decodes the
        // bytes into the string CreateXML writes.
        string XmlizedString = null;
        MemoryStream memoryStream = new MemoryStream();
        XmlSerializer xs = new XmlSerializer(typeof(saveSoalStructure.SusunanSoal));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        xs.Serialize(xmlTextWriter, pObject);
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
        return XmlizedString;
    }

    // Here we deserialize it back into its original form
    static object DeserializeObject(string pXmlizedString)
    {
        XmlSerializer xs = new XmlSerializer(typeof(saveSoalStructure.SusunanSoal));
        MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
        return xs.Deserialize(memoryStream);
    }


    static void CreateXML()
    {

        // Deleting and recreating means each Save replaces the whole file.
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
        // In that scene a null or malformed soalStr makes deserialization throw, which Load logs,
        // and dataSoal keeps the empty set from startCheck.
        if (Application.loadedLevelName == "PushTheBox - Game")
        {
            dataSoal = (saveSoalStructure.SusunanSoal)DeserializeObject(soalStr);
        }
        else if (File.Exists(_FileLocation))
        {
            StreamReader r = File.OpenText(_FileLocation);
            string _info = r.ReadToEnd();
            r.Close();

            dataSoal = (saveSoalStructure.SusunanSoal)DeserializeObject(_info);
        }
        else
        {
            // The set written here holds no levels.
            Save();
        }
    }
    #endregion
}

/*
 * Keeps one user-data object in static fields and stores it as XML text in a file under Unity's
 * persistent data path. FILENAME must be set first, because the file path is built from it.
 * Reading _DataUser while no data is held calls startCheck. startCheck builds the path, creates an
 * empty object, calls loadVariable on SaveValue.Instance, then calls Load, which deserializes the
 * file or saves the new object when no file exists. Static flags block overlapping loads and
 * saves, and block saving after a failed load.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using UnityEngine;

public class userDataSaveLoad 
{
	
	
    static string _FileLocation = string.Empty;
    static string _FileName = string.Empty;
    protected static UserDataStructure.DataUser dataUser = null;
    static string _data = string.Empty; 

    private static bool isSaving = false;
    private static bool isLoading = false;
    private static bool isLoadFailed = false;

    //DataUser
    public static UserDataStructure.DataUser _DataUser
    {
        get
        {
            // With no file name set, nothing is loaded and the getter returns whatever dataUser
            // holds, possibly null.
            if (dataUser == null && _FileName != string.Empty)
            {
            	startCheck();
            }
            return dataUser;
        }
        set
        {
            dataUser = value;
        }
    }

    //Filename
    public static string FILENAME
    {
        get { return _FileName; }
        set { _FileName = value; }
    }


    public static void startCheck(){
        // The path is rebuilt on every call, but loading happens only while dataUser is null.
        _FileLocation = Application.persistentDataPath + "/" + _FileName;
        if (dataUser == null)
        {
            dataUser = new UserDataStructure.DataUser();
            SaveValue.Instance.loadVariable();
            Load();
        }
    }

    #region Region LOAD GAMEDATA
    //Load From XML
    public static void Load()
    {
        if (!isLoading)
        {
            try
            {
                isLoading = true;
                isLoadFailed = false;
                LoadXML();
            }
            catch (Exception e)
            {
                // The flag stays set until a later Load succeeds, so Save does nothing and the
                // unreadable file is kept. dataUser keeps the empty object made in startCheck.
                isLoadFailed = true;
                Debug.LogError(e.ToString());
            }
            finally
            {
                isLoading = false;
            }
        }
    }

    public static void Save()
    {
        // Skipped while another save is running or after a failed load.
        if (!isSaving && !isLoadFailed)
        {
            try{
                isSaving = true;
                _data = SerializeObject(dataUser);
                CreateXML();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
            finally
            {
                isSaving = false;
            }
        }
    }
	#endregion
    #region Region Functions XML

    private static string UTF8ByteArrayToString(Byte[] characters)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        String constructedString = encoding.GetString(characters);
        return constructedString;
    }

    private static Byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        Byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }

    private static string SerializeObject(object pObject)
    {
        string XmlizedString = null;
        MemoryStream memoryStream = new MemoryStream();
        XmlSerializer xs = new XmlSerializer(typeof(UserDataStructure.DataUser));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        xs.Serialize(xmlTextWriter, pObject);
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
        return XmlizedString;
    }

    private static object DeserializeObject(string pXmlizedString)
    {
        XmlSerializer xs = new XmlSerializer(typeof(UserDataStructure.DataUser));
        MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
        return xs.Deserialize(memoryStream);
    }
	#endregion
    #region Region  Functions Load Save XML
    private static void CreateXML()
    {
        // When the file name equals exactly this string, the data is serialized but not written to
        // disk.
        if (FILENAME != "GameData - .txt")
        {
            FileInfo t = new FileInfo(_FileLocation);
            StreamWriter writer;
            // An existing file is deleted and recreated, so the new text replaces all of its old
            // contents.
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
    }

    private static void LoadXML()
    {
        if (File.Exists(_FileLocation))
        {
            StreamReader reader = File.OpenText(_FileLocation);
            string _info = reader.ReadToEnd();
            reader.Close();

            dataUser = (UserDataStructure.DataUser)DeserializeObject(_info);
        }
        else
        {
            Save();
        }
    }
    #endregion

    //reset data
    public static void resetGameData(){
        // _FileLocation is set only by startCheck, so this relies on startCheck having run.
        FileInfo fileData = new FileInfo(_FileLocation);
        if (fileData.Exists)
        {
            fileData.Delete();
            // Runs only when a file existed and was removed. The object held in memory is not
            // cleared here.
            SaveValue.Instance.saveUserData();
        }
    }
}

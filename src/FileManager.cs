using System;
using System.IO;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public class FileManager
{
    public static string LoadFile(string path)
    {
        StreamReader streamReader = null;
        try
        {
            streamReader = File.OpenText(path);
        }
        catch (Exception)
        {
            return null;
        }
        
        string info = streamReader.ReadToEnd();
        streamReader.Close();
        streamReader.Dispose();
        return info;
    }

    public static void SaveFile(string path, string data)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
       
        }
    
        StreamWriter streamWriter = (new FileInfo(path)).CreateText();
        streamWriter.WriteLine(data);
        streamWriter.Close();
        streamWriter.Dispose();
    }

    public static void DeleteFile(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
            File.Delete(path + ".meta");
        }
    }

    public static void CreateDirectory(string path)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    public static void DeleteDirectory(string path)
    {
        if (Directory.Exists(path))
        {
            string[] files = Directory.GetFiles(path);
            string[] dirs = Directory.GetDirectories(path);

            foreach (string file in files)
            {
                DeleteFile(file);
            }
            foreach (string dir in dirs)
            {
                DeleteDirectory(dir);
            }
            Directory.Delete(path);
            File.Delete(path + ".meta");
        }
    }

    public static void RefreshAsset()
    {
#if UNITY_EDITOR
        AssetDatabase.Refresh();
#endif
    }
}

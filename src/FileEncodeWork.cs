/*
 * Rewrites each .cs file under the project's Scripts folder, subfolders included, as UTF-8 with a
 * byte order mark when it does not already start with one. GetFiles gathers the full paths, and
 * the check reads only the first three bytes. The change reads the whole file and writes it back.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class FileEncodeWork
{
    public static void DoWork()
    {
        string dataPath = Application.dataPath + "/Scripts";
        DirectoryInfo directory = new DirectoryInfo(dataPath);

        List<string> fileList = GetFiles(directory, "*.cs");
        for (int i = 0; i < fileList.Count; i++)
        {
            if (!CheckFileEncodeIsUtf8WithBom(fileList[i]))
            {
                ChangeFileEncodeToUtf8WithBom(fileList[i]);
            }
        }
    }
    
    public static List<string> GetFiles(DirectoryInfo directory, string pattern)
    {
        List<string> resultList = new List<string>();
        GetFiles(directory, pattern, resultList);
        return resultList;
    }
    
    /// <summary>
    /// Adds a folder's own matches before recursing into each subfolder; a missing folder or a
    /// blank pattern adds nothing.
    /// </summary>
    protected static void GetFiles(DirectoryInfo directory, string pattern, List<string> resultList)
    {
        if (directory.Exists && pattern.Trim() != string.Empty)
        {
            FileInfo[] fileArray = directory.GetFiles(pattern);
            foreach (FileInfo file in fileArray)
            {
                resultList.Add(file.FullName);
            }
            
            DirectoryInfo[] dictoryArray = directory.GetDirectories();
            
            foreach (DirectoryInfo dictory in dictoryArray)
            {
                GetFiles(dictory, pattern, resultList);
            }
        }
    }
    
    public static bool CheckFileEncodeIsUtf8WithBom(string path)
    {
        StreamReader sr = new StreamReader(path);
        byte[] head = new byte[3];
        sr.BaseStream.Read(head, 0, head.Length);
        sr.Close();
        
        // EF BB BF is the UTF-8 byte order mark. A file shorter than three bytes leaves zeros in
        // head and is reported as lacking the mark.
        if (head[0] == 0xef && head[1] == 0xbb && head[2] == 0xbf)
        {
            return true;
        }
        Debug.Log(path + "'s encode is not utf8-bom");
        return false;
    }
    
    /// <summary>
    /// Reads with the encoding taken from a byte order mark, or UTF-8 when there is none, then
    /// writes the whole text back with the mark.
    /// </summary>
    public static void ChangeFileEncodeToUtf8WithBom(string path)
    {
        //Default UTF8
        StreamReader sr = new StreamReader(path, true);
        string content = sr.ReadToEnd();
        sr.Close();
        
        System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding (true); //UTF8 + bom
        StreamWriter sw = new StreamWriter(path, false, UTF8);
        sw.Write(content);
        sw.Close();
        
        Debug.Log("ChangeFileEncodeToUtf8WithBom complete => " + path);
    }
}

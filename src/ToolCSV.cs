/*
 * Reads and writes simple comma-separated text as lists of string arrays, one array per line. The
 * writers either replace a file with joined rows or append a raw string. The readers parse text
 * from a Unity Resources asset, from a caller-supplied string, or from a local file. Fields are
 * split with plain character splits, so commas inside a field are never quoted or escaped.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;
public class ToolCSV : MonoBehaviour
{
    /// <summary>
    /// The constructor is private and every member is static.
    /// </summary>
    private ToolCSV ()
    {

    }
    public static void WriteCSV(string filePathName,List<string[]> ls)
    {
        WriteCSV(filePathName, false, ls);
    }
    /// <summary>
    /// Each array is written as one line with its fields joined by commas; when append is false,
    /// the file is replaced.
    /// </summary>
    public static void WriteCSV(string filePathName, bool append, List<string[]> ls)
    {
        StreamWriter writer;
        writer = new StreamWriter(filePathName,append,System.Text.Encoding.Default); 
        foreach(string[] elem in ls)
        {
            writer.WriteLine(string.Join(",",elem));
        }             
        writer.Flush();
        writer.Close();

    }
     /// <summary>
     /// Appends the string unchanged, without adding a line break.
     /// </summary>
     public static void WriteCSV(string filePathName,string str)
     {
        StreamWriter writer;
        writer = new StreamWriter(filePathName, true, System.Text.Encoding.Default); 
        writer.Write(str);      
        writer.Flush();
        writer.Close();
     }

    public static string ReadTXTAll (string filePathName)
    {
         TextAsset csvFile = Resources.Load(filePathName, typeof(TextAsset)) as TextAsset;
         return csvFile.text;
    }

    /// <summary>
    /// Lines of one character or less are dropped, and '\r' also acts as a separator, so "a,b\r"
    /// gives ["a","b",""].
    /// </summary>
    public static List<string[]> ReadTXT(string fileText)
    {               
        List<string[]> ls = new List<string[]>();  
        string[] temp = fileText.Split('\n');
        foreach(string elem in temp)
        {
            if (elem.Length > 1)
            {
                ls.Add(elem.Split(new [] { ',', '\r' }));
            }
        }
        return ls;
    }

    /// <summary>
    /// Works like ReadTXT, but fields are split on '#'.
    /// </summary>
    public static List<string[]> ReadReceive(string fileText)
    {               
        List<string[]> ls = new List<string[]>();  
        string[] temp = fileText.Split('\n');
        foreach(string elem in temp)
        {
            if (elem.Length > 1)
            {
                ls.Add(elem.Split(new [] { '#', '\r' }));
            }
        }
        return ls;
    }
   
    /// <summary>
    /// Keeps only the first two ':'-separated pieces, so "k:v:w" gives ["k","v"] and "k" gives
    /// ["k", null].
    /// </summary>
    public static string[] ReadTXTmaohao(string fileText)
    {
        string[] temp;
	string[] remp = new string[2];
        temp=fileText.Split(':');  

	for(int i=0;i<temp.Length && i<remp.Length;i++)
	{
		remp[i]=temp[i];
	}
        return remp;
    }

    /// <summary>
    /// Returns an empty list if the file is missing, and skips empty lines.
    /// </summary>
    public static List<string[]> ReadTXTAtLocal(string filePathName)
    {
        List<string[]> ls = new List<string[]>();  
        if(!File.Exists(filePathName))
        {
            return ls;
        }
        StreamReader reader = new StreamReader(filePathName);
         
        string fileText=string.Empty;
         
        while (fileText!=null)
        {
            fileText = reader.ReadLine();
            if (fileText != null && fileText.Length > 0)
            {
                 ls.Add(fileText.Split(',')); 
            }
        }
        reader.Close(); 
        return ls;
    }

}

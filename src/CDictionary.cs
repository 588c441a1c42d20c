/*
 * Builds language versions of config tables by replacing chosen text columns with numbers from a
 * shared text dictionary, and saves that dictionary. cfg_china (number to text) and cfg_dictionary
 * (number to full saved row) are static state shared by all methods; Creatdictionary is the only
 * method that adds entries, and ReadDictionary fills both maps from disk. The calls need an order:
 * ReadDictionary first so numbering continues from the saved file, then the table conversions,
 * then Savedictionary so the numbers now written into the L_ tables have their text on disk.
 * Tables are read from Resources/Config and all output goes to Resources/LanguagConfig under
 * Application.dataPath.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.IO;
/// <summary>
/// Derives from MonoBehaviour, but every member is static, so the methods are called on the class
/// and need no instance on a GameObject.
/// </summary>
public class CDictionary : MonoBehaviour {
    /// <summary>
    /// One parsed row as an array of fields; used both for table rows and for dictionary entries of
    /// the form number, text, empty.
    /// </summary>
    public class Hero {
        public string[] data;
        #region 构造函数
        public Hero() { }
        #endregion
    }
    /// <summary>
    /// Maps each number to the full row that Savedictionary writes. Creatdictionary takes Count + 1
    /// as the next number, so the keys are expected to run 1..Count.
    /// </summary>
    public static Dictionary<int, Hero> cfg_dictionary = new Dictionary<int, Hero>();
    /// <summary>
    /// Maps the same numbers to just their text; Creatdictionary searches this map, and both maps
    /// are filled with the same keys.
    /// </summary>
    public static Dictionary<int, string> cfg_china = new Dictionary<int, string>();
    /// <summary>
    /// Writes a copy of Config/&lt;cfg_name&gt;.txt to LanguagConfig/L_&lt;cfg_name&gt;.txt in
    /// which every column listed in L_ID holds a dictionary number instead of its text. Every index
    /// in L_ID must exist in every row, the first row included, or the indexer throws.
    /// </summary>
    public static void CreatNewcfg(string cfg_name, List<int> L_ID) {
        // Rewritten rows are collected in input order, so the output file keeps the row order of
        // the source table.
        List<Hero> cfgNew = new List<Hero>();   
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        // FileMode.Open throws if the table does not exist; nothing here catches it, so the
        // exception reaches the caller before any output is written or any number is created.
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        // The buffer is one byte longer than the file. That extra byte stays 0 and is decoded as a
        // trailing NUL character at the end of the text.
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        // ToolCSV.ReadTXT returns one string array per row; the indexes in L_ID are positions
        // within these arrays.
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            // The copy is edited so the parsed row is left unchanged.
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            // Example with an empty dictionary and L_ID {1, 2}: row {"5", "Sword", "A blade"}
            // becomes {"5", "1", "2"}, and a later row holding "Sword" in either column also gets
            // 1. Lookups read tag, not tagst, so an index listed twice just gets the same number
            // again.
            for (int j = 0; j < L_ID.Count; j++) {
                // The same text always gets the same number, so repeated strings share one
                // dictionary entry.
                tagst.data[L_ID[j]] = Creatdictionary(tag[L_ID[j]]).ToString();
            }
            cfgNew.Add(tagst);
        }

        // The output keeps the table name with an L_ prefix; a table named Item is written as
        // L_Item.txt.
        string msgNew = "L_" + cfg_name + ".txt";
        // Each field is followed by a comma, including the last one, and each row ends with "\n".
        // Reading the file back therefore sees one extra empty field per row.
        string str = null;
        // When the table yields no rows, str stays null and Encoding.GetBytes throws
        // ArgumentNullException, so no file is created.
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
        // Encoding.GetBytes adds no byte order mark, so the output is plain UTF-8 bytes.
        byte[] data = Encoding.UTF8.GetBytes(str);//Encoding.UTF8
        // FileMode.Create replaces any existing L_ file completely; a missing LanguagConfig folder
        // makes the constructor throw after the dictionary has already been extended.
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// Same as the list overload, but for one fixed column. The 2-, 3- and 4-column overloads below
    /// follow the same pattern.
    /// </summary>
    public static void CreatNewcfg(string cfg_name, int ID_1) {
        List<Hero> cfgNew = new List<Hero>();    
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            // Only column ID_1 is converted; every other field is copied unchanged, and an
            // out-of-range ID_1 throws on the first row.
            tagst.data[ID_1] = Creatdictionary(tag[ID_1]).ToString();
            cfgNew.Add(tagst);
        }

        string msgNew = "L_" + cfg_name + ".txt";
        string str = null;
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
        byte[] data = Encoding.UTF8.GetBytes(str);//Encoding.UTF8
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// Two-column version; the columns are converted in the order ID_1, then ID_2.
    /// </summary>
    public static void CreatNewcfg(string cfg_name, int ID_1, int ID_2) {
        List<Hero> cfgNew = new List<Hero>();      
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            // For new text the order decides the numbers: with 10 entries loaded and both texts
            // new, the ID_1 text gets 11 and the ID_2 text gets 12.
            tagst.data[ID_1] = Creatdictionary(tag[ID_1]).ToString();
            tagst.data[ID_2] = Creatdictionary(tag[ID_2]).ToString();
            cfgNew.Add(tagst);
        }

        string msgNew = "L_" + cfg_name + ".txt";
        string str = null;
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
        byte[] data = Encoding.UTF8.GetBytes(str);//Encoding.UTF8
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// Three-column version, converted in the order ID_1, ID_2, ID_3.
    /// </summary>
    public static void CreatNewcfg(string cfg_name, int ID_1, int ID_2, int ID_3) {
        List<Hero> cfgNew = new List<Hero>();
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            tagst.data[ID_1] = Creatdictionary(tag[ID_1]).ToString();
            tagst.data[ID_2] = Creatdictionary(tag[ID_2]).ToString();
            tagst.data[ID_3] = Creatdictionary(tag[ID_3]).ToString();
            cfgNew.Add(tagst);
        }

        string msgNew = "L_" + cfg_name + ".txt";
        string str = null;
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
        byte[] data = Encoding.UTF8.GetBytes(str);//Encoding.UTF8
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// Four-column version, converted in the order ID_1 to ID_4.
    /// </summary>
    public static void CreatNewcfg(string cfg_name, int ID_1, int ID_2, int ID_3, int ID_4) {
        List<Hero> cfgNew = new List<Hero>();
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            tagst.data[ID_1] = Creatdictionary(tag[ID_1]).ToString();
            tagst.data[ID_2] = Creatdictionary(tag[ID_2]).ToString();
            tagst.data[ID_3] = Creatdictionary(tag[ID_3]).ToString();
            tagst.data[ID_4] = Creatdictionary(tag[ID_4]).ToString();
            cfgNew.Add(tagst);
        }

        string msgNew = "L_" + cfg_name + ".txt";
        string str = null;
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
        byte[] data = Encoding.UTF8.GetBytes(str);//Encoding.UTF8
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// Same rows as CreatNewcfg(string, List&lt;int&gt;), but the whole text is passed through
    /// DES.MD5Encrypt before it is written.
    /// </summary>
    public static void EncryptCreatNewcfg(string cfg_name, List<int> L_ID) {
        List<Hero> cfgNew = new List<Hero>();
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            // Numbering is shared with the plain overloads, so text already in the dictionary gets
            // the same number in both kinds of output.
            for (int j = 0; j < L_ID.Count; j++) {
                tagst.data[L_ID[j]] = Creatdictionary(tag[L_ID[j]]).ToString();
            }
            cfgNew.Add(tagst);
        }

        string msgNew = "L_" + cfg_name + ".txt";
        string str = null;
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
      
        // Whatever reads this file must use the same key string to get the text back.
        string all = DESMD5Application.DES.MD5Encrypt(str, "CHANGEME");
        // The encrypted result is a string, which is stored as UTF-8 bytes like the plain output.
        byte[] data = Encoding.UTF8.GetBytes(all);//Encoding.UTF8
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// One-column version of the encrypted output.
    /// </summary>
    public static void EncryptCreatNewcfg(string cfg_name, int ID_1) {
        List<Hero> cfgNew = new List<Hero>();
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            tagst.data[ID_1] = Creatdictionary(tag[ID_1]).ToString();
            cfgNew.Add(tagst);
        }

        string msgNew = "L_" + cfg_name + ".txt";
        string str = null;
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
        // Same key string as the list overload, so every file encrypted here can be read back with
        // one key.
        string all = DESMD5Application.DES.MD5Encrypt(str, "CHANGEME");
        byte[] data = Encoding.UTF8.GetBytes(all);//Encoding.UTF8
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// Two-column version of the encrypted output, converted in the order ID_1, then ID_2.
    /// </summary>
    public static void EncryptCreatNewcfg(string cfg_name, int ID_1, int ID_2) {
        List<Hero> cfgNew = new List<Hero>();
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            tagst.data[ID_1] = Creatdictionary(tag[ID_1]).ToString();
            tagst.data[ID_2] = Creatdictionary(tag[ID_2]).ToString();
            cfgNew.Add(tagst);
        }

        string msgNew = "L_" + cfg_name + ".txt";
        string str = null;
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
        string all = DESMD5Application.DES.MD5Encrypt(str, "CHANGEME");
        byte[] data = Encoding.UTF8.GetBytes(all);//Encoding.UTF8
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// Three columns are converted in the order ID_1, ID_2, ID_3, the same way as the matching
    /// plain overload.
    /// </summary>
    public static void EncryptCreatNewcfg(string cfg_name, int ID_1, int ID_2, int ID_3) {
        List<Hero> cfgNew = new List<Hero>();
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            tagst.data[ID_1] = Creatdictionary(tag[ID_1]).ToString();
            tagst.data[ID_2] = Creatdictionary(tag[ID_2]).ToString();
            tagst.data[ID_3] = Creatdictionary(tag[ID_3]).ToString();
            cfgNew.Add(tagst);
        }

        string msgNew = "L_" + cfg_name + ".txt";
        string str = null;
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
        byte[] data = Encoding.UTF8.GetBytes(str);//Encoding.UTF8
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// Four-column version of the encrypted output, converted in the order ID_1 to ID_4.
    /// </summary>
    public static void EncryptCreatNewcfg(string cfg_name, int ID_1, int ID_2, int ID_3, int ID_4) {
        List<Hero> cfgNew = new List<Hero>();
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";
        FileStream file = new FileStream(pathDataFile + cfg_name + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();
        string msg1 = Encoding.UTF8.GetString(tmp1);
        List<string[]> data1 = ToolCSV.ReadTXT(msg1);
        for (int i = 0; i < data1.Count; i++) {
            string[] tag = data1[i];
            Hero help_tag = new Hero();
            help_tag.data = tag;
            Hero tagst = new Hero();
            tagst.data = new string[tag.Length];
            tag.CopyTo(tagst.data, 0);
            tagst.data[ID_1] = Creatdictionary(tag[ID_1]).ToString();
            tagst.data[ID_2] = Creatdictionary(tag[ID_2]).ToString();
            tagst.data[ID_3] = Creatdictionary(tag[ID_3]).ToString();
            tagst.data[ID_4] = Creatdictionary(tag[ID_4]).ToString();
            cfgNew.Add(tagst);
        }

        string msgNew = "L_" + cfg_name + ".txt";
        string str = null;
        for (int i = 0; i < cfgNew.Count; i++) {
            for (int j = 0; j < cfgNew[i].data.Length; j++) {
                str += cfgNew[i].data[j] + ",";
            }
            str += "\n";
        }
        // Encrypted with the same key as the other encrypted overloads.
        string all = DESMD5Application.DES.MD5Encrypt(str, "CHANGEME");
        byte[] data = Encoding.UTF8.GetBytes(all);//Encoding.UTF8
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        filedata.Write(data, 0, data.Length);
        filedata.Close();
        Debug.Log("OK-" + cfg_name);
    }
    /// <summary>
    /// Returns the number for a piece of text. If the text is new, the method adds it to both
    /// cfg_china and cfg_dictionary. Lookup of existing text is a linear scan over cfg_china.
    /// </summary>
    public static int Creatdictionary(string china) {
        // 0 marks the failed case; numbers assigned by this method are never 0 because they are
        // Count + 1.
        int NumCD = 0;
        // Comparison is ordinal and case-sensitive, so "Sword" and "sword" get separate numbers.
        if (cfg_china.ContainsValue(china)) {
            foreach (KeyValuePair<int, string> kv in cfg_china) {
                // If several numbers hold the same text, which can happen after loading a file
                // with repeats, the first one met while enumerating is returned.
                if (kv.Value == china) {
                    NumCD = kv.Key;
                    break;
                }
            }
        }
        else {
            Hero tag = new Hero();
            // Rows are id, text, and an empty third column. Savedictionary writes all three.
            tag.data = new string[3];
            // The new id is Count + 1, so ids only stay unique while the existing keys are exactly
            // 1..Count. After a load with gaps this can land on a used key; then the error branch
            // runs and 0 is returned.
            int id_i = cfg_dictionary.Count + 1;
            if (!cfg_dictionary.ContainsKey(id_i)) {
                // Column 2 is left null; when saved, a null field is written as an empty string,
                // so the row becomes "id,text,,".
                tag.data[0] = id_i.ToString();
                tag.data[1] = china;
                // Both maps must get the same id. Lookups read cfg_china, and Savedictionary
                // writes cfg_dictionary.
                cfg_china[id_i] = china;
                NumCD = id_i;
                cfg_dictionary[NumCD] = tag;
            }
            else {
                // The text is not stored in this case, so while Count stays the same every later
                // call with new text hits the same used key and also returns 0.
                Debug.LogError("出错");
            }
        }
        return NumCD;
    }
    /// <summary>
    /// Loads Language_Dictionary.txt so new numbers continue from a saved dictionary. Column 0 is
    /// the id and column 1 is the text.
    /// </summary>
    public static void ReadDictionary() {
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        try {
            string datafile = "Language_Dictionary.txt";
            // A missing file throws inside the try, lands in the catch and leaves both maps empty,
            // so numbering starts again from 1.
            FileStream file = new FileStream(AppPath + datafile, FileMode.Open);
            byte[] tmp1 = new byte[file.Length + 1];
            file.Read(tmp1, 0, tmp1.Length);
            file.Close();
            string msg = Encoding.UTF8.GetString(tmp1);
            List<string[]> data1 = ToolCSV.ReadTXT(msg);
            // A row with fewer than two fields or a first field that int.Parse rejects throws; the
            // catch then clears rows already loaded as well, so one bad row discards the whole
            // dictionary.
            for (int i = 0; i < data1.Count; i++) {
                string[] tag = data1[i];
                Hero help_tag = new Hero();
                help_tag.data = tag;
                // A duplicate id in the file overwrites the earlier row.
                cfg_dictionary[int.Parse(tag[0])] = help_tag;
                // The text comes from column 1 of the same row, so both maps get the same key for
                // each entry.
                cfg_china[int.Parse(tag[0])] = help_tag.data[1];
            }
        }
        catch {
            // Both maps are cleared together so they never hold different key sets after a failed
            // load.
            cfg_dictionary.Clear();
            cfg_china.Clear();
        }
    }
    /// <summary>
    /// Writes the dictionary twice: a .txt in UTF-8 and a .csv in Encoding.Default, the system ANSI
    /// code page. Row order follows the dictionary's enumeration.
    /// </summary>
    public static void Savedictionary() {
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string msgNew = "Language_Dictionary.txt";
        // This needs at least one entry; otherwise str stays null and Encoding.GetBytes throws.
        string str = null;
        // Example: an entry added by Creatdictionary as {"3", "Sword", null} is written as
        // "3,Sword,,". Rows loaded by ReadDictionary are written back with whatever fields they
        // were read with.
        foreach (Hero val in cfg_dictionary.Values) {
            for (int j = 0; j < val.data.Length; j++) {
                str += val.data[j] + ",";
            }
            str += "\n";
        }
        //创建记事本文件 并且写入内容
        byte[] datatxt = Encoding.UTF8.GetBytes(str);//Encoding.UTF8
        // FileMode.Create replaces the previous dictionary file completely; entries not in memory
        // are lost from it.
        FileStream filetxt = new FileStream(AppPath + msgNew, FileMode.Create);
        filetxt.Write(datatxt, 0, datatxt.Length);
        filetxt.Close();
        // Characters that Encoding.Default cannot represent may come out differently in the .csv;
        // ReadDictionary reads only the .txt, so the .csv is never loaded back.
        byte[] tmp = System.Text.Encoding.Default.GetBytes(str);
        string datafile = "Language_Dictionary.csv";
        FileStream file = new FileStream(AppPath + datafile, FileMode.Create);
        file.Write(tmp, 0, tmp.Length);
        file.Close();
        Debug.Log("OK-Dictionary");
    }
    /// <summary>
    /// Copies the table byte for byte under the L_ prefix. The copy includes the extra zero byte at
    /// the end of the buffer.
    /// </summary>
    public static void CopyFile(string Filename) {

        List<Hero> cfgNew = new List<Hero>();
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";


        // The file is not parsed, so no numbers are created and the dictionary is left unchanged.
        FileStream file = new FileStream(pathDataFile + Filename + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();



        string msgNew = "L_" + Filename + ".txt";
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        // The whole buffer is written, so the copy is one byte longer than the source.
        filedata.Write(tmp1, 0, tmp1.Length);
        filedata.Close();
        Debug.Log("OK-" + Filename);
    }
    /// <summary>
    /// Encrypted copy of the whole table with the same key as EncryptCreatNewcfg. No columns are
    /// replaced.
    /// </summary>
    public static void EncrypCopyFile(string Filename) {

        List<Hero> cfgNew = new List<Hero>();
        string AppPath = Application.dataPath + "/Resources/LanguagConfig/";
        string pathDataFile = Application.dataPath + "/Resources/Config/";


        FileStream file = new FileStream(pathDataFile + Filename + ".txt", FileMode.Open);
        byte[] tmp1 = new byte[file.Length + 1];
        file.Read(tmp1, 0, tmp1.Length);
        file.Close();

        // The decoded text includes the trailing NUL character from the extra zero byte, and that
        // character is encrypted along with the rest.
        string oldstr = System.Text.Encoding.UTF8.GetString(tmp1);
        // Nothing is parsed or replaced, so the decrypted text matches the source table apart from
        // that trailing character.
        string newstr = DESMD5Application.DES.MD5Encrypt(oldstr, "CHANGEME");
        byte[] tmp = System.Text.Encoding.UTF8.GetBytes(newstr);


        string msgNew = "L_" + Filename + ".txt";
        FileStream filedata = new FileStream(AppPath + msgNew, FileMode.Create);
        // Like the other outputs, this replaces any existing L_ file of the same name.
        filedata.Write(tmp, 0, tmp.Length);
        filedata.Close();
        Debug.Log("OK-" + Filename);
    }
}

/*
 * Loads text assets from the Resources Config folder when Start runs and fills the static cfg_tip
 * table, keyed by tip id. Awake sets the static instance before that. Other code reads tips
 * through the static dictionary, so lookups made before Start has run find it empty.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 配置
/// </summary>
public class ConfigManager : MonoBehaviour {
    public static ConfigManager instance = null;

    public static Dictionary<uint, txtTip> cfg_tip = new Dictionary<uint, txtTip>();

    public struct txtTip {
        public uint id;
        public string content;
    }

    public static bool loadOK = false;
    void Awake() {
        instance = this;
    }
    // Use this for initialization
    void Start() {
        initCsv();
    }

    void initCsv() {
        //将所有CSV 记录下来 导入系统 只有导入了才可以使用该配置文件
        Object[] objs = Resources.LoadAll("Config");
        foreach (Object obj in objs) {
            TextAsset txtAsset = obj as TextAsset;
            if (txtAsset != null) {
                ReadConfig(txtAsset);
            }
        }
    }

    void ReadConfig(TextAsset txt) {
        // Only the asset named Tips is parsed; every other text asset in Config is ignored.
        if (txt.name == "Tips") {
            LoadTips(txt.text);
        }
    }
    void LoadTips(string txt) {
        List<string[]> data = ToolCSV.ReadTXT(txt);
        // Row 0 is skipped as the header. Each later row needs a numeric id in column 0 and text
        // in column 1. uint.Parse throws on a bad id, which stops the remaining rows from loading.
        for (int i = 1; i < data.Count; i++) {
            string[] tag = data[i];
            txtTip help_tag;
            help_tag = new txtTip();
            help_tag.id = uint.Parse(tag[0]);
            help_tag.content = tag[1];
            // A duplicate id overwrites the earlier row instead of throwing.
            cfg_tip[help_tag.id] = help_tag;
            Debuger.Log(help_tag.id);

            Debuger.Log(help_tag.content);
        }
    }
}

/*
 * Sorts dialogue configs into nine lists by wave number (1 to 3) and PlayTime, then hands back one
 * of those lists by the same two keys. Init must run first: it creates all nine lists and fills
 * them from a list of dialogue IDs. GetDialogue builds nothing new and returns one of those stored
 * lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class CDialoguebase
{
    /// <summary>
    /// Each list holds the dialogues for one wave, given by the last digit, and one PlayTime group:
    /// Q for PlayTime 1, H for PlayTime 2, S for any other value.
    /// </summary>
    public List<ConfigsData.TxtDialogue> Cfg_ChapterDiaQ1;
    public List < ConfigsData.TxtDialogue > Cfg_ChapterDiaQ2;
    public List < ConfigsData.TxtDialogue > Cfg_ChapterDiaQ3;
    public List < ConfigsData.TxtDialogue > Cfg_ChapterDiaH1;
    public List < ConfigsData.TxtDialogue > Cfg_ChapterDiaH2;
    public List < ConfigsData.TxtDialogue > Cfg_ChapterDiaH3;
    public List < ConfigsData.TxtDialogue > Cfg_ChapterDiaS1;
    public List < ConfigsData.TxtDialogue > Cfg_ChapterDiaS2;
    public List < ConfigsData.TxtDialogue > Cfg_ChapterDiaS3;

    /// <summary>
    /// Creates new lists on every call, so calling it again drops all earlier entries. An ID of 0
    /// is skipped without a lookup, and a dialogue whose Wavenumber is not 1, 2 or 3 is looked up
    /// but put in no list.
    /// </summary>
    public void Init(List < uint > data)
    {
        Cfg_ChapterDiaQ1 = new List<ConfigsData.TxtDialogue>();
        Cfg_ChapterDiaQ2 = new List<ConfigsData.TxtDialogue>();
        Cfg_ChapterDiaQ3 = new List<ConfigsData.TxtDialogue>();
        Cfg_ChapterDiaH1 = new List<ConfigsData.TxtDialogue>();
        Cfg_ChapterDiaH2 = new List<ConfigsData.TxtDialogue>();
        Cfg_ChapterDiaH3 = new List<ConfigsData.TxtDialogue>();
        Cfg_ChapterDiaS1 = new List<ConfigsData.TxtDialogue>();
        Cfg_ChapterDiaS2 = new List<ConfigsData.TxtDialogue>();
        Cfg_ChapterDiaS3 = new List<ConfigsData.TxtDialogue>();
        for (int i = 0; i < data.Count; i++)
        {
            if(data[i] > 0)
            {
                 ConfigsData.TxtDialogue cdi = ConfigsData.GetTxtDialoguide(data[i]); 
                // For example, a dialogue with Wavenumber 2 and PlayTime 5 lands in
                // Cfg_ChapterDiaS2, since any PlayTime other than 1 or 2 falls to the S list.
                if(cdi.Wavenumber == 1)
                {
                    if(cdi.PlayTime == 1)
                    {
                        Cfg_ChapterDiaQ1.Add(cdi);
                    }
                    else if(cdi.PlayTime == 2)
                    {
                        Cfg_ChapterDiaH1.Add(cdi);
                    }
                    else
                    {
                        Cfg_ChapterDiaS1.Add(cdi);
                    }
                }
                else if(cdi.Wavenumber == 2)
                {
                    if(cdi.PlayTime == 1)
                    {
                        Cfg_ChapterDiaQ2.Add(cdi);
                    }
                    else if(cdi.PlayTime == 2)
                    {
                        Cfg_ChapterDiaH2.Add(cdi);
                    }
                    else
                    {
                        Cfg_ChapterDiaS2.Add(cdi);
                    }
                }
                else if(cdi.Wavenumber == 3)
                {
                    if (cdi.PlayTime == 1)
                    {
                        Cfg_ChapterDiaQ3.Add(cdi);
                    }
                    else if (cdi.PlayTime == 2)
                    {
                        Cfg_ChapterDiaH3.Add(cdi);
                    }
                    else
                    {
                        Cfg_ChapterDiaS3.Add(cdi);
                    }
                }
            }
        }
    }
    /// <summary>
    /// boshu selects the wave and qianhou the PlayTime group, using the same mapping as Init:
    /// qianhou 1 gives Q, 2 gives H, and anything else gives S.
    /// </summary>
    public List<ConfigsData.TxtDialogue> GetDialogue(int boshu,int qianhou)
    {
        // This empty list is returned only when boshu is outside 1 to 3. Otherwise it is replaced
        // by the stored list itself, so a caller that changes the result changes the stored list,
        // and calling before Init returns null.
        List<ConfigsData.TxtDialogue> list = new List<ConfigsData.TxtDialogue>();
        if (boshu == 1)
        {
            if (qianhou == 1)
            {
                list = Cfg_ChapterDiaQ1;
            }
            else if (qianhou == 2)
            {
                list = Cfg_ChapterDiaH1;
            }
            else
            {
                list = Cfg_ChapterDiaS1;
            }
        }
        else if (boshu == 2)
        {
            if (qianhou == 1)
            {
                list = Cfg_ChapterDiaQ2;
            }
            else if (qianhou == 2)
            {
                list = Cfg_ChapterDiaH2;
            }
            else
            {
                list = Cfg_ChapterDiaS2;
            }
        }
        else if(boshu == 3)
        {
            if (qianhou == 1)
            {
                list = Cfg_ChapterDiaQ3;
            }
            else if (qianhou == 2)
            {
                list = Cfg_ChapterDiaH3;
            }
            else
            {
                list = Cfg_ChapterDiaS3;
            }
        }
        return list;
    }
}

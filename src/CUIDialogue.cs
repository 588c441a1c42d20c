/*
 * Shows a two-sided dialogue box: OnReadDialogue fills the left or right GUIPanel with a portrait,
 * a speaker name and text, and Update then reveals the text a few characters at a time. The reveal
 * state lives in mText, mOffset, mNextChar and mLabel, and mReset restarts it on the next frame.
 * Button clicks either finish the current line at once or advance through WarMainUI.OnDialogue,
 * which OnSetWarUI must supply first. The back button lowers HolyManager's Ncfgdialogue counter by
 * 2 before advancing, and the panel's alpha doubles as the "dialogue is showing" flag that
 * GethasDialogue reads.
 */
using UnityEngine;

public class CUIDialogue : MonoBehaviour
{
    public GUIPanel PanelL;
    public GUIPanel PanelR;
    WarMainUI UI;

    UILabel mLabel;
	/// <summary>
	/// Full text being revealed, including the colour prefix and padding that OnReadDialogue adds.
	/// </summary>
	string mText;
	/// <summary>
	/// Index of the last revealed character; reaching mText.Length means the whole line is shown.
	/// </summary>
	int mOffset;
	/// <summary>
	/// RealTime timestamp before which Update will not reveal another character.
	/// </summary>
	float mNextChar = 0f;

	public int charsPerSecond = 40;
    /// <summary>
    /// When true, the next Update sets mOffset back to 0 instead of revealing a character.
    /// </summary>
    bool mReset = true;
    /// <summary>
    /// When set, a click hides the dialogue instead of advancing through WarMainUI.
    /// </summary>
    public bool IS_Nonext;
    public float mwait = 3f;
    /// <summary>
    /// Prefixed to every line, so each line starts with five spaces followed by an NGUI colour tag.
    /// </summary>
    string startColor = "     [000000]";
    /// <summary>
    /// Makes the "next" indicator sprites appear only once per line, after the reveal finishes.
    /// </summary>
    bool IS_open = true;
    
    private void OnEnable()
    {
        // Called directly by OnReadDialogue as well as by Unity, so every new line restarts the
        // reveal.
        mReset = true;
    }

    void Awake()
    {
        // Both panels start invisible, so GethasDialogue returns false until a line is read.
        PanelL.Panel.alpha = 0;
        PanelR.Panel.alpha = 0;


        PanelL.m_Dialogue.text = string.Empty;
        PanelR.m_Dialogue.text = string.Empty;
    }

    void Start()
    {
        EventDelegate.Add(PanelL.button.onClick, OnButtonDialogue);
        EventDelegate.Add(PanelR.button.onClick, OnButtonDialogue);

        EventDelegate.Add(PanelL.back.onClick, Getback);
        EventDelegate.Add(PanelR.back.onClick, Getback);
    }

  void OnButtonDialogue()
    {
        if (UI)
        {
            if (!IS_Nonext)
            {

                // The line is fully shown, so this click moves on to the next dialogue entry.
                if (mOffset >= mText.Length)
                {
                    UI.OnDialogue();
                    PanelL.uixiadian.gameObject.SetActive(false);
                    PanelR.uixiadian.gameObject.SetActive(false);
                }
                else
                {
                    // Jumps the reveal to the last character; the next Update then sets the label
                    // to the full text, because Substring(0, mOffset + 1) covers every character.
                    mOffset = mText.Length - 1;

                    PanelL.uixiadian.gameObject.SetActive(true);
                    PanelR.uixiadian.gameObject.SetActive(true);
                }
            
            }
            else
            {
                PanelL.Panel.alpha = 0;
                PanelR.Panel.alpha = 0;

                PanelL.m_Dialogue.text = string.Empty;
                PanelR.m_Dialogue.text = string.Empty;
            
            
            }
         
        }
        else
        {
            PanelL.Panel.alpha = 0;
            PanelR.Panel.alpha = 0;

            PanelL.m_Dialogue.text = string.Empty;
            PanelR.m_Dialogue.text = string.Empty;
        }
    }


  /// <summary>
  /// Same as OnButtonDialogue except that it always advances, even if the current line is only
  /// partly revealed.
  /// </summary>
  void OnButtonDialogueback()
  {
      if (UI)
      {
          if (!IS_Nonext)
          {

              

                  UI.OnDialogue();
                  PanelL.uixiadian.gameObject.SetActive(false);
                  PanelR.uixiadian.gameObject.SetActive(false);
              

          }
          else
          {
              PanelL.Panel.alpha = 0;
              PanelR.Panel.alpha = 0;

              PanelL.m_Dialogue.text = string.Empty;
              PanelR.m_Dialogue.text = string.Empty;


          }

      }
      else
      {
          PanelL.Panel.alpha = 0;
          PanelR.Panel.alpha = 0;

          PanelL.m_Dialogue.text = string.Empty;
          PanelR.m_Dialogue.text = string.Empty;
      }
  }

  void Getback()
  {
      // Runs only when the counter is at least 2. For example, 3 becomes 1, and the OnDialogue
      // call that follows then shows the entry at that lowered position.
      if (HolyManager._instance.Ncfgdialogue > 1)
      {
          HolyManager._instance.Ncfgdialogue= HolyManager._instance.Ncfgdialogue-2;
          OnButtonDialogueback();

      }
  }

 public void OnNoShowDialogue()
 {
     PanelL.Panel.alpha = 0;
     PanelR.Panel.alpha = 0;

     PanelL.m_Dialogue.text = string.Empty;
     PanelR.m_Dialogue.text = string.Empty;
 }

	public void OnReadDialogue(string m_touxiang,string m_touxiangname,uint Aspect, string m_Dialogue)
    {
        IS_open = true;
        // Adds five trailing spaces, so each line ends with a short pause after its last visible
        // character.
        string m_Dialogue2 = startColor  + m_Dialogue + "     ";
        // An Aspect of 1 uses the left panel; any other value uses the right.
        if (Aspect == 1)
        {
            OnReadDialogueL(m_touxiang, m_touxiangname,  m_Dialogue2);
            // The back button is shown only when the counter is at least 2, which is the same test
            // Getback uses.
            if (HolyManager._instance.Ncfgdialogue >= 2)
                PanelL.back.gameObject.SetActive(true);
            else
                PanelL.back.gameObject.SetActive(false);
        }
        else
        {
            OnReadDialogueR(m_touxiang, m_touxiangname, m_Dialogue2);
            if (HolyManager._instance.Ncfgdialogue >= 2)
                PanelR.back.gameObject.SetActive(true);
            else
                PanelR.back.gameObject.SetActive(false);
        }
        // Sets mReset so that Update restarts the reveal from character 0.
        OnEnable();
    }

    void OnReadDialogueL(string m_touxiang, string m_touxiangname, string m_Dialogue)
    {
        // Turns the two-character sequence backslash-n in the config text into a real line break.
        m_Dialogue = m_Dialogue.Replace("\\n", "\n");
        mText = m_Dialogue;
        mLabel = PanelL.m_Dialogue;

        if (LocalData.instance.Tex_HeroHead.ContainsKey(m_touxiang))
        {
            PanelL.m_touxiang.mainTexture = LocalData.instance.Tex_HeroHead[m_touxiang];
        }
        else
        {
            // Hides the portrait until LoadTexture's coroutine finishes loading it.
            PanelL.m_touxiang.alpha = 0;
            StartCoroutine(LocalData.instance.LoadTexture(PanelL.m_touxiang, m_touxiang));
        }

        PanelL.m_touxiangname.text = m_touxiangname;


        PanelL.Panel.alpha = 1;

        PanelR.Panel.alpha = 0;
        PanelR.m_Dialogue.text = string.Empty;
        PanelL.m_Dialogue.text = string.Empty;

        mReset = true;
        // Starts the label empty; Update fills it in from the next frame onward.
        mLabel.text = mText.Substring(0, 0);

    }

    void OnReadDialogueR(string m_touxiang, string m_touxiangname, string m_Dialogue)
    {
        // Unlike the left variant, this assigns mText only after the portrait is set up; the end
        // result is the same.
        m_Dialogue = m_Dialogue.Replace("\\n", "\n");

        if (LocalData.instance.Tex_HeroHead.ContainsKey(m_touxiang))
        {
            PanelR.m_touxiang.mainTexture = LocalData.instance.Tex_HeroHead[m_touxiang];
        }
        else
        {
            PanelR.m_touxiang.alpha = 0;
            StartCoroutine(LocalData.instance.LoadTexture(PanelR.m_touxiang, m_touxiang));
        }

        PanelR.m_touxiangname.text = m_touxiangname;


        mText = m_Dialogue;
        mLabel = PanelR.m_Dialogue;


        PanelL.Panel.alpha = 0;
        PanelR.m_Dialogue.text = string.Empty;
        PanelL.m_Dialogue.text = string.Empty;
        PanelR.Panel.alpha = 1;

        mReset = true;
        mLabel.text = mText.Substring(0, 0);

    }

    public void OnSetWarUI(WarMainUI ui)
    {
        UI = ui;
    }

    void Update()
    {
        if (mLabel)
        {
            // The reset takes one whole frame, so the first character appears on the frame after
            // that.
            if (mReset)
            {
                mOffset = 0;
                mReset = false;
            }
            else if (mOffset < mText.Length && mNextChar <= RealTime.time)
            {
                // Clamps the rate to at least 1, so the division below never divides by zero.
                charsPerSecond = Mathf.Max(1, charsPerSecond);

                // Delay we wait until the next time
                float delay = 1f / charsPerSecond;

                // Last character we parsed
                char ch = mText[mOffset];
              
                    // Sentence-ending characters and line breaks pause four times longer; at 40
                    // chars per second that is 0.025 s × 4 = 0.1 s.
                    if (ch == '.' || ch == '\n' || ch == '!' || ch == '?')
                    {
                        delay *= 4f;
                    }
               
                // NGUIText.ParseSymbol advances mOffset past an NGUI markup symbol at that
                // position, such as a colour tag, so tags are never revealed half-typed.
                NGUIText.ParseSymbol(mText, ref mOffset);

                // While the character read is '[', keeps consuming consecutive symbols, stopping
                // when ParseSymbol finds none.
                while (ch == '[')
                {
                    if (!NGUIText.ParseSymbol(mText, ref mOffset)) break;

                    // Last character we parsed
                    ch = mText[mOffset];
                }

                mNextChar = RealTime.time + delay;

                // Shows everything up to and including mOffset, then moves mOffset forward by one.
                mLabel.text = mText.Substring(0, mOffset += 1);
             
            }
            else if (IS_open)
            {
                PanelL.uixiadian.gameObject.SetActive(true);
                PanelR.uixiadian.gameObject.SetActive(true);
                IS_open = false;
            }
        }

    }


    public bool GethasDialogue()
    {
        // Uses an exact alpha of 1, which only OnReadDialogueL and OnReadDialogueR set.
        if (PanelL.Panel.alpha == 1 || PanelR.Panel.alpha == 1)
        {
            return true;
        }

        return false;
    }

    public void hitDialogue()
    {
        PanelL.Panel.alpha = 0;
        PanelR.Panel.alpha = 0;

        PanelL.m_Dialogue.text = string.Empty;
        PanelR.m_Dialogue.text = string.Empty;
    }

    void OnDestroy()
    {
        // Empties the shared portrait cache in LocalData, which other UI also reads, so later
        // lookups have to reload.
        LocalData.instance.Tex_HeroHead.Clear();
    }



    /// <summary>
    /// Inspector-configured widgets for one side of the dialogue: the panel, portrait, name, text,
    /// continue and back buttons, and the "next" indicator sprite.
    /// </summary>
    [System.Serializable]
    public class GUIPanel
    {
        public UIPanel Panel;
        public UITexture m_touxiang;
        public UILabel m_touxiangname;
		public UILabel m_Dialogue;
        public UIButton button;
        public UIButton back;
        public UISprite uixiadian;

        /// <summary>
        /// The finalizer only clears references; it does not touch back or uixiadian.
        /// </summary>
        ~GUIPanel()
        {
            Panel = null;
            m_touxiang = null;
            m_touxiangname = null;
            m_Dialogue = null;
            button = null;
        }
    }


}

/*
 * Runs the new-player flow: the camp button dismisses the camp screen and starts the story, the
 * random-name button asks the server for a name, and the create button checks the typed name
 * locally before sending a create request. Server replies arrive through AnsNetWork, which
 * NetworkMgr calls after Start registers it, and OnDestroy removes it again. IsRunend records that
 * the camp step has been passed, and a successful creation is acted on only after that.
 */
using UnityEngine;
using Msg;
using System.IO;

public class CUIGuide : MonoBehaviour
{
    public GameObject camp;
    public GameObject setName;
    public UIInput input_name;

    public UIButton bt_selectcamp;
    public UIButton bt_creatPlayer;
    public UIButton bt_randomName;

    /// <summary>
    /// Becomes true in OnSetName and is exposed through GetIsRunend; a successful create reply is
    /// handled only after that.
    /// </summary>
    bool IsRunend = false;

    void Awake()
    {

    }

    void Start()
    {
        // Registration has to be undone in OnDestroy, or NetworkMgr would keep calling a destroyed
        // object.
        NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
        EventDelegate.Add(bt_selectcamp.onClick, OnSetName);
        EventDelegate.Add(bt_creatPlayer.onClick, OnCreatePlayer);
        EventDelegate.Add(bt_randomName.onClick, OnRandomName);
        Resources.UnloadUnusedAssets();
        camp.SetActive(true);
        IsRunend = false;
  
    }

  public bool  GetIsRunend()
  {

          return IsRunend;
  }

    void OnRandomName()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_RAND_NAME();
    }


    public void AnsNetWork(int id,Stream body)
    {
        
            // Message IDs not listed here are ignored.
            switch ((Msg.MsgId)id)
                {

            
            
                    case Msg.MsgId.ID_CreatePlayer:
                        {
                            CreatePlayer msg = new CreatePlayer();
                            CreatePlayer.Deserialize(body, msg);
                            // A flag of 1 means success, 2 means the name is already used
                            // ("名字已被使用"), and any other value is logged as a system error.
                            if( msg.Flag == 1 )
                            {
                                // After a successful creation, the code logs it and requests a new
                                // random name.
                                if (IsRunend == true)
                                {
                                   
                                    Debuger.Log("create player!!");
                                    Debuger.Log("Test 待改");   
                                    NetworkMgr.m_pSend.SEND_CG_REQ_RAND_NAME();
                                  
                                }
                               

                            }
                            else if( msg.Flag == 2 )
                            {
                                UIBoxManager.instance.CommonTips("名字已被使用");
                                Debuger.Log("name is used!!");

                            }
                            else
                            {
                                Debuger.Log("system error!!");
                            }

                            break;
                        }

                    case Msg.MsgId.ID_GetRandName:
                        {
                            GetRandName msg = new GetRandName();
                            GetRandName.Deserialize(body, msg);
                            // Puts the server's name in the input field and shows the name panel
                            // if it is hidden.
                            input_name.value = msg.Name;

                            if (!setName.activeSelf)
                                setName.SetActive(true);
                            
                            break;

                        }


                }

        

    }


    /// <summary>
    /// Destroys the camp screen, marks the camp step done and starts the story through HolyManager.
    /// </summary>
    void OnSetName()
    {
        if (camp)
        {
        camp.SetActive(false);
        Destroy(camp);
        }
        IsRunend = true;
        HolyManager._instance.OnStory();
        Resources.UnloadUnusedAssets();
    }


    void OnCreatePlayer()
    {
        // Accepts a name only if it is non-empty, at most 7 characters long, and has no spaces or
        // line breaks; it is sent with the account ID and the camp choice from HolyManager.
        if (input_name.value.Length <= 7 && input_name.value.IndexOf(" ") < 0 && input_name.value.IndexOf("\n") < 0 && input_name.value != string.Empty )
        {            
            NetworkMgr.m_pSend.SEND_CG_REQ_CREATE_PLAYER(UIGlobal.AccID, input_name.value, HolyManager._instance.lianmengVSbuluo);
        }
        else
        {
            // Reports the first rule broken, in this order: empty, contains a space, contains a
            // line break, too long.
            if (input_name.value == string.Empty )
            {
                UIBoxManager.instance.CommonTips("名字不能为空");

            }
            else if (input_name.value.IndexOf(" ") >= 0)
            {
                UIBoxManager.instance.CommonTips("名字不能包括空格");
            }
            else if (input_name.value.IndexOf("\n") >= 0)
            {
                UIBoxManager.instance.CommonTips("名字不能有回车");
            }
            else
            {
                UIBoxManager.instance.CommonTips("名字不能超过7个字或14个字符");
            }

        }
    }



    void Update()
    {

    }

    void OnDestroy()
    {
        // NetworkMgr may already be gone during shutdown, so the instance is checked before
        // unregistering.
        if(NetworkMgr.instance != null )
        {
            NetworkMgr.instance.DelDelegatePacketProc(AnsNetWork);
        }
    }

    /// <summary>
    /// Requests a random name, which arrives in the ID_GetRandName branch and opens the name panel.
    /// </summary>
    public void SetPlayHero()
    {
        NetworkMgr.m_pSend.SEND_CG_REQ_RAND_NAME();
    }


}

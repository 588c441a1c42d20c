/*
 * Logs the server's answers to connection, login and player-creation requests. Start registers
 * AnsNetWork with NetworkMgr, which passes each message id with its body stream. The id picks the
 * Msg type the body is deserialized into, and every handled case only writes to the debug log.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class NetWorkerMessage : MonoBehaviour
{
    void Start()
	{
        NetworkMgr.instance.AddDelegatePacketProc(AnsNetWork);
	}

	public void AnsNetWork(int id, Stream body)
	{
		Debuger.Log("Recv Msg from server: id=" + id);

        // The int id is cast straight to Msg.MsgId, and an id with no matching case passes through
        // the switch with no action.
        switch ((Msg.MsgId)id)
        {
            case Msg.MsgId.ID_ReqServer:
                {
                    Msg.ReqServer login = new Msg.ReqServer();
                    Msg.ReqServer.Deserialize(body, login);
                    // When Flag is false, Ip and Port are not read and only a failure line is
                    // logged.
                    if (login.Flag)
                    {
                        Debuger.Log(login.Ip);
                        Debuger.Log(login.Port);
                    }
                    else
                    {
                        Debuger.Log("can't connect to server......");
                    }
                    break;
                }
            case Msg.MsgId.ID_Login:
                {
                    Msg.Login login = new Msg.Login();
                    Msg.Login.Deserialize(body, login);
                    Debuger.Log(login.Result);
                    // Result 1 is logged as a system error. Every other value, 0 included, ends in
                    // a branch that logs the user-name message.
                    if (login.Result == 1)
                    {
                        Debuger.Log("system error!!!");
                    }
                    else if (login.Result == 2)
                    {
                        Debuger.Log("user name error!!!");
                    }
                    else if (login.Result == 3)
                    {
                        Debuger.Log("user name error!!!");
                    }
                    else if (login.Result == 4)
                    {
                        Debuger.Log("user name error!!!");
                    }
                    else
                    {
                        Debuger.Log("user name error!!!");
                    }
                    break;
                }
            case Msg.MsgId.ID_CreatePlayer:
                {
                    Msg.CreatePlayer create = new Msg.CreatePlayer();
                    Msg.CreatePlayer.Deserialize(body, create);
                    // Flag 1 is success and 2 a taken name; any other value is reported as a
                    // system error.
                    if (create.Flag == 1)
                    {
                        Debuger.Log("create player!!");
                    }
                    else if (create.Flag == 2)
                    {
                        Debuger.Log("name is used!!");
                    }
                    else
                    {
                        Debuger.Log("system error!!");
                    }
                    break;
                }
        }
	}
}

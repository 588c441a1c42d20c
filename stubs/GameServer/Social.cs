// Answers of the server stand-in for the social and system screens (J44–J47, J49–J54): mail, chat, friends, hall of fame, settings, player info, notices, the guide.
using System.IO;
using Msg;

public partial class GameServer
{
    bool AnswerSocial(Session s, MsgId id, Stream body)
    {
        return false;
    }
}

// Answers of the server stand-in for the game modes (J23–J30): arena, world boss, city siege, heroes' road, camp fight, team PvP, expedition, wanted.
using System.IO;
using Msg;

public partial class GameServer
{
    bool AnswerModes(Session s, MsgId id, Stream body)
    {
        return false;
    }
}

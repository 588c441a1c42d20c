// Answers of the server stand-in for the modes between signed-in players (J23's live arena, J27, J28): camp fight, team PvP rooms.
using System.IO;
using Msg;

public partial class GameServer
{
    bool AnswerPvp(Session s, MsgId id, Stream body)
    {
        return false;
    }
}

// Answers of the server stand-in for the daily and event screens (J34–J41, J48): quiz, tasks and achievements, liveness, online, level-up and growth rewards, check-in, open-server events.
using System.IO;
using Msg;

public partial class GameServer
{
    bool AnswerDaily(Session s, MsgId id, Stream body)
    {
        return false;
    }
}

// Answers of the server stand-in for the hero and team screens (J7–J15): heroes, items they use, compound, formation, equipment, runes.
using System.IO;
using Msg;

public partial class GameServer
{
    bool AnswerHeroes(Session s, MsgId id, Stream body)
    {
        return false;
    }
}

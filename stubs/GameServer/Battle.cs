// Answers of the server stand-in for the campaign and battle (J18–J22): dungeon map, sections, sweep, the battle's start and result, activity dungeons.
using System.IO;
using Msg;

public partial class GameServer
{
    bool AnswerBattle(Session s, MsgId id, Stream body)
    {
        return false;
    }
}

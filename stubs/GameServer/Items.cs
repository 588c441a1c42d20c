// Answers of the server stand-in for the shops and item screens (J16, J17, J31–J33, J42, J43, J55): shops, VIP shop and recharge, altar, lucky wheel, checkerboard, gentry, silver tree, the test grant panel.
using System.IO;
using Msg;

public partial class GameServer
{
    bool AnswerItems(Session s, MsgId id, Stream body)
    {
        return false;
    }
}

/*
 * Turns each client request into a frame for the game's TCP connection. Every SEND_CG_* method
 * fills one protobuf message from its arguments, serializes it into a fresh MemoryStream and hands
 * it to Send with the matching MsgId. Send base64-encodes those bytes and writes a 4-byte header
 * of big-endian body length and big-endian message id, the layout BQSocket.Dispatch reads back. It
 * then records the request in static fields of NetworkMgr and UIGlobal, and queues the frame on
 * NetworkMgr.sock, whose Proc later sends it on the main thread. crypt stands apart from this
 * path: it XORs bytes with a 256-byte key stream derived from enkey.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Security.Cryptography;
using Msg;
using System.Collections.Generic;

namespace NetworkSendHandler
{
    /// <summary>
    /// Keeps no connection state of its own; only zeroms survives between calls. Every send goes
    /// through the shared NetworkMgr.sock, so that object must exist before any Send runs.
    /// </summary>
    public class SendHandler
    {
        /// <summary>
        /// Empty body for messages with no payload. Send reads only its Length and never writes to
        /// it, so one instance serves every header-only call.
        /// </summary>
        private MemoryStream zeroms = new MemoryStream();
        /// <summary>
        /// Nothing to set up here; zeroms comes from its field initializer.
        /// </summary>
        public SendHandler()
        {

        }

        /// <summary>
        /// Size of both the permutation table and the key stream. The key stream therefore repeats
        /// every 256 bytes of input.
        /// </summary>
        private static int CODESIZE = 256;
        /// <summary>
        /// Its characters seed the permutation table, each used whole as a 16-bit char code, so
        /// every output byte of crypt depends on this string.
        /// </summary>
        private static string enkey = "CRYPT_KEY_PLACEHOLDER";

        /// <summary>
        /// Returns a new array of the same length as source, leaving source unchanged. Byte n of
        /// the result is source[n] XOR key[n % 256]. Because XOR undoes itself, crypt(crypt(b))
        /// gives b back. The key stream depends only on enkey, so every call rebuilds the same one.
        /// Empty input gives an empty array.
        /// </summary>
        public static byte[] crypt(byte[] source)
        {
            // Permutation table that is shuffled in place; it starts as the identity 0..255.
            int[] S = new int[CODESIZE];
            // Key table: enkey's characters repeated to fill all 256 slots.
            int[] K = new int[CODESIZE];

            int keylen = enkey.Length;
            for (int i = 0; i < CODESIZE; i++)
            {
                S[i] = i;
                // Cycles through the key: with a 3-character key, K[3] equals K[0], K[4] equals
                // K[1], and so on.
                K[i] = enkey[i % keylen];
            }

            // Key schedule: j accumulates S[i] + K[i] mod 256, and S[i] swaps with S[j]. Since
            // only swaps happen, S stays a permutation of 0..255.
            int j = 0;
            for (int i = 0; i < CODESIZE; i++)
            {
                // The mod keeps j in 0..255. For example, with j = 250, S[i] = 3 and K[i] = 10,
                // the sum 263 becomes 7.
                j = (j + S[i] + K[i]) % CODESIZE;
                int temp = S[i];
                S[i] = S[j];
                S[j] = temp;
            }

            // Generates exactly 256 key values, one per round, from the shuffled table.
            int[] key = new int[CODESIZE];
            int x, y;
            x = y = 0;
            for (int i = 0; i < CODESIZE; i++)
            {
                // x steps by one each round, wrapping at 256.
                x = (x + 1) % CODESIZE;
                // y advances by the current S[y], also mod 256. Together with the swap below, this
                // keeps changing S as values are drawn.
                y = (y + S[y]) % CODESIZE;

                int temp = S[y];
                S[y] = S[x];
                S[x] = temp;

                // The next key value is the entry at index (S[x] + S[y]) mod 256. For example,
                // with S[x] = 200 and S[y] = 100, index 300 wraps to 44.
                int t = (S[x] + S[y]) % CODESIZE;
                // Every key value is an S entry and so lies in 0..255. It fits the byte XOR below
                // without loss.
                key[i] = S[t];
            }

            int len = source.Length;
            byte[] target = new byte[len];
            // Unsigned index, compared against the int length; input lengths stay within int
            // range, so the comparison holds for every array.
            uint i2 = 0;
            for (;i2 < len;i2++)
            {
                // Worked case: source byte 0x41 with key[0] = 0x0F gives 0x4E. Byte 256 of the
                // input reuses key[0].
                target[i2] = (byte)(source[i2] ^ key[i2 % CODESIZE]);
            }

            return target;
        }
        
        /// <summary>
        /// Each message gets its own new stream, so bodies from different calls never share a
        /// buffer or a position.
        /// </summary>
        private MemoryStream GetStream()
        {
            MemoryStream stream = new MemoryStream();
            return stream;
        }

        /// <summary>
        /// Sends a header-only frame: the length field is 0 and bytes 2–3 carry the id.
        /// </summary>
        public void Send(Msg.MsgId id)
        {
            // zeroms has Length 0, so the overload below skips body encoding.
            Send(id, zeroms);
        }

        /// <summary>
        /// Builds one frame, [body length][id][body], with both header fields 16-bit big-endian. It
        /// also updates NetworkMgr.msgId, bsout, bodyLen and recMsgId and UIGlobal.isReconnect,
        /// depending on the id, before queueing. The body stream is read with ToArray, which copies
        /// the whole content regardless of Position, so Serialize may leave the stream positioned
        /// at its end.
        /// </summary>
        public void Send(Msg.MsgId id, MemoryStream body)
        {
            // Make Body
            int bodyLen = 0;
            byte[] bodyBytes = null;
            // With an empty stream, encoding is skipped: bodyBytes stays null and bodyLen stays 0,
            // and only the header goes out.
            if (body.Length > 0)
            {
                // bodyLen counts base64 characters, not protobuf bytes: 4 characters per 3 bytes,
                // rounded up. So 10 protobuf bytes become 16 characters, and bodyLen is 16.
                // BQSocket.Dispatch reverses this with FromBase64String.
                string base64 = Convert.ToBase64String(body.ToArray());
                // Base64 output is ASCII, so the UTF-8 encoding yields one byte per character and
                // bodyLen equals the character count.
                bodyBytes = System.Text.Encoding.UTF8.GetBytes(base64);
                bodyLen = bodyBytes.Length;
            }
            // The buffer is at least 1024 bytes, but only its first 4 + bodyLen bytes form the
            // frame. AddSendData copies just that many, and NetworkMgr.bodyLen is stored beside
            // bsout so the frame's end is known there too.
            byte[] data = new byte[Math.Max(1024, 4 + bodyLen)];

            // Make Head
            byte[] head = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(bodyLen << 16));
            // Shifting by 16 puts bodyLen's low 16 bits in the top half of the int.
            // HostToNetworkOrder makes the byte order big-endian on any host, so the first two
            // bytes from GetBytes are those bits, high byte first. For example, bodyLen 300
            // (0x012C) becomes bytes 01 2C 00 00, so data[0] = 0x01 and data[1] = 0x2C. The field
            // holds 0..65535.
            Array.Copy(head, 0, data, 0, 2);
            // The message id goes through the same shift and byte swap into bytes 2–3. This
            // matches Dispatch's (recvBuf[2] << 8) | recvBuf[3].
            head = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)id << 16));
            Array.Copy(head, 0, data, 2, 2);

            // The body starts at offset 4, directly after the header; header-only frames leave the
            // rest of the buffer zero.
            if (bodyLen > 0)
            {
                Array.Copy(bodyBytes, 0, data, 4, bodyLen);
            }
			// Every send is logged with its id and NetworkMgr._online.
			Debuger.Log ("MsgId:" + id);
			Debuger.Log ("_online:" + NetworkMgr._online);

            // Any id not listed in UIGlobal.NoReturnId sets isReconnect to true; ids in that list
            // leave it unchanged.
            if (!UIGlobal.NoReturnId.Contains(id))
            {
                UIGlobal.isReconnect = true;
            }
            // Heartbeats do not overwrite msgId, so it holds the last request other than a
            // heartbeat.
            if (id != MsgId.ID_HeartBeat)
            {
                NetworkMgr.msgId = id;
            }
            // For ids outside UIGlobal.NoRecId, NetworkMgr keeps this frame buffer, its body
            // length and its id. Each later Send with such an id replaces all three. The buffer is
            // the same array handed to AddSendData; AddSendData queues its own copy, so the queued
            // bytes do not share this array.
            if (!UIGlobal.NoRecId.Contains(id))
            {
                NetworkMgr.bsout = data;
                NetworkMgr.bodyLen = bodyLen;
                NetworkMgr.recMsgId = id;
            }
            // Send It
            NetworkMgr.sock.AddSendData(data, 4 + bodyLen);
        }

        /// <summary>
        /// Same as Send(id): a header-only frame with the given id.
        /// </summary>
        public void SEND_CG_REQ_MSGID(MsgId id)
        {
            Send(id);
        }

        /// <summary>
        /// Serializes a ReqServer exactly as its constructor leaves it and sends it as
        /// ID_ReqServer.
        /// </summary>
        public void SEND_CG_REQ_SERVER(UInt32 id)
        {
            ReqServer body = new ReqServer();
            MemoryStream stream = GetStream();
            ReqServer.Serialize(stream, body);
            Send(Msg.MsgId.ID_ReqServer, stream);
        }

        /// <summary>
        /// Every Login field is copied from NetworkMgr.instance at call time, so those values must
        /// be set before this runs; nothing here checks them.
        /// </summary>
        public void SEND_CG_REQ_LOGIN()
        {
            Login body = new Login();
            body.Pf = NetworkMgr.instance._pf;
            body.Uid = NetworkMgr.instance._uid;
            body.Tokenkey = NetworkMgr.instance._tokenKey;
            body.Rlogin = NetworkMgr.instance._relogin;
            body.Verson = NetworkMgr.instance._verson;
            body.Lpf = NetworkMgr.instance._channel;
            body.Luid = NetworkMgr.instance._luid;
            body.Sid = NetworkMgr.instance._sid;
            MemoryStream stream = GetStream();
            Login.Serialize(stream, body);
            Send(Msg.MsgId.ID_Login, stream);
        }

        /// <summary>
        /// Typical request: one field set, serialized, and framed with ID_PlayerData. For example,
        /// a 3-byte protobuf body travels as 4 base64 characters, and the header's length field is
        /// 4.
        /// </summary>
        public void SEND_CG_REQ_PLAYER_DATA(UInt32 accid)
        {
            PlayerData body = new PlayerData();
            body.Accid = accid;
            MemoryStream stream = GetStream();
            PlayerData.Serialize(stream, body);
            Send(Msg.MsgId.ID_PlayerData, stream);
        }

        /// <summary>
        /// Name and faction go into the CreatePlayer message together with the account id.
        /// </summary>
        public void SEND_CG_REQ_CREATE_PLAYER(UInt32 accid, string name, UInt32 faction)
        {
            CreatePlayer body = new CreatePlayer();
            body.Accid = accid;
            body.Name = name;
            body.Faction = faction;
            MemoryStream stream = GetStream();
            CreatePlayer.Serialize(stream, body);
            Send(Msg.MsgId.ID_CreatePlayer, stream);
        }

        public void SEND_CG_REQ_RAND_NAME()
        {
            GetRandName body = new GetRandName();
            // Name is always sent as the literal "1"; the method takes no argument for it.
            body.Name = "1";
            MemoryStream stream = GetStream();
            GetRandName.Serialize(stream, body);
            Send(Msg.MsgId.ID_GetRandName, stream);
        }

        /// <summary>
        /// The password goes into the protobuf field as given; Send only base64-encodes it for
        /// framing.
        /// </summary>
        public void SEND_CG_REQ_EMAIL_REGISTER(UInt32 accid, string accname, string password)
        {
            EmailRegister body = new EmailRegister();
            body.Accid = accid;
            body.Accname = accname;
            body.Password = password;
            MemoryStream stream = GetStream();
            EmailRegister.Serialize(stream, body);
            Send(Msg.MsgId.ID_EmailRegister, stream);
        }

        public void SEND_CG_REQ_ADD_HERO(UInt32 id)
        {
            AddHero body = new AddHero();
            body.Id = id;
            MemoryStream stream = GetStream();
            AddHero.Serialize(stream, body);
            Send(Msg.MsgId.ID_AddHero, stream);
        }

        /// <summary>
        /// The netid argument fills the message's Id field.
        /// </summary>
        public void SEND_CG_REQ_DELETE_HERO(UInt32 netid)
        {
            DeleteHero body = new DeleteHero();
            body.Id = netid;
            MemoryStream stream = GetStream();
            DeleteHero.Serialize(stream, body);
            Send(Msg.MsgId.ID_DeleteHero, stream);
        }

        public void SEND_CG_REQ_SHOP_DATA(UInt32 id)
        {
            ShopData body = new ShopData();
            body.Id = id;
            MemoryStream stream = GetStream();
            ShopData.Serialize(stream, body);
            Send(Msg.MsgId.ID_ShopData, stream);
        }

        public void SEND_CG_REQ_CHANGE_HEAD(UInt32 id)
        {
            ChangeHead body = new ChangeHead();
            body.Id = id;
            MemoryStream stream = GetStream();
            ChangeHead.Serialize(stream, body);
            Send(Msg.MsgId.ID_ChangeHead, stream);
        }

        /// <summary>
        /// The new password goes into the Pass field as given, with no further transformation here.
        /// </summary>
        public void SEND_CG_REQ_CHANGE_PASSWORD(string password)
        {
            ChangePassword body = new ChangePassword();
            body.Pass = password;
            MemoryStream stream = GetStream();
            ChangePassword.Serialize(stream, body);
            Send(Msg.MsgId.ID_ChangePassword, stream);
        }
        public void SEND_CG_REQ_ADD_ITEM(UInt32 id, UInt32 num)
        {
            AddItem body = new AddItem();
            body.Id = id;
            body.Num = num;
            MemoryStream stream = GetStream();
            AddItem.Serialize(stream, body);
            Send(Msg.MsgId.ID_AddItem, stream);
        }

        public void SEND_CG_REQ_USE_ITEM(UInt32 id, UInt32 num, UInt32 target)
        {
            UseItem body = new UseItem();
            body.Id = id;
            body.Num = num;
            body.Target = target;
            MemoryStream stream = GetStream();
            UseItem.Serialize(stream, body);
            Send(Msg.MsgId.ID_UseItem, stream);
        }

        /// <summary>
        /// The shoptype argument fills the ShopId field, and slot fills Slot.
        /// </summary>
        public void SEND_CG_REQ_BUY_ITEM(UInt32 slot, UInt32 shoptype)
        {
            BuyItem body = new BuyItem();
            body.Slot = slot;
            body.ShopId = shoptype;
            MemoryStream stream = GetStream();
            BuyItem.Serialize(stream, body);
            Send(Msg.MsgId.ID_BuyItem, stream);
        }

        public void SEND_CG_REQ_COMPOUND_ITEM(UInt32 id, UInt32 num)
        {
            CompoundItem body = new CompoundItem();
            body.Id = id;
            body.Num = num;
            MemoryStream stream = GetStream();
            CompoundItem.Serialize(stream, body);
            Send(Msg.MsgId.ID_CompoundItem, stream);
        }

        /// <summary>
        /// hero_id fills the Id field of HeroFight.
        /// </summary>
        public void SEND_CG_REQ_HERO_FIGHT(UInt32 hero_id, UInt32 slot)
        {
            HeroFight body = new HeroFight();
            body.Id = hero_id;
            body.Slot = slot;
            MemoryStream stream = GetStream();
            HeroFight.Serialize(stream, body);
            Send(Msg.MsgId.ID_HeroFight, stream);
        }
        public void SEND_CG_REQ_HERO_LEADER(UInt32 slot)
        {
            HeroLeader body = new HeroLeader();
            body.Slot = slot;
            MemoryStream stream = GetStream();
            HeroLeader.Serialize(stream, body);
            Send(Msg.MsgId.ID_HeroLeader, stream);
        }

        public void SEND_CG_REQ_SALE_ITEM(UInt32 id, UInt32 num)
        {
            SaleItem body = new SaleItem();
            body.Id = id;
            body.Num = num;
            MemoryStream stream = GetStream();
            SaleItem.Serialize(stream, body);
            Send(Msg.MsgId.ID_SaleItem, stream);
        }

        /// <summary>
        /// Slot, equipment slot and count go into EquiptIntensify. The item-based variant below
        /// sends ItemIntensify instead.
        /// </summary>
        public void SEND_CG_REQ_EQUIPT_INTESIFY(UInt32 slot, UInt32 eqslot, UInt32 num)
        {
            EquiptIntensify body = new EquiptIntensify();
            body.Slot = slot;
            body.Eqslot = eqslot;
            body.Num = num;
            MemoryStream stream = GetStream();
            EquiptIntensify.Serialize(stream, body);
            Send(MsgId.ID_EquiptIntensify, stream);
        }

        public void SEND_CG_REQ_EQUIPT_ITEM_INTESIFY(UInt32 id, UInt32 num)
        {
            ItemIntensify body = new ItemIntensify();
            body.Id = id;
            body.Num = num;
            MemoryStream stream = GetStream();
            ItemIntensify.Serialize(stream, body);
            Send(MsgId.ID_ItemIntensify, stream);
        }

        /// <summary>
        /// The list reference is put into the body as it is. Serialize reads it during this call
        /// and Send copies the resulting bytes, so later changes to the list do not alter the
        /// queued frame.
        /// </summary>
        public void SEND_CG_REQ_SET_ALL_FORMATION(List<FormatSlot> slots)
        {
            SetAllFormation body = new SetAllFormation();
            body.Format = slots;
            MemoryStream stream = GetStream();
            SetAllFormation.Serialize(stream, body);
            Send(MsgId.ID_SetAllFormation, stream);
        }

        public void SEND_CG_REQ_SET_FORMATION(UInt32 sslot, UInt32 tslot)
        {
            SetFormation body = new SetFormation();
            body.Sslot = sslot;
            body.Tslot = tslot;
            MemoryStream stream = GetStream();
            SetFormation.Serialize(stream, body);
            Send(MsgId.ID_SetFormation, stream);
        }

        public void SEND_CG_REQ_START_DUNGEON(UInt32 section)
        {
            StartDungeon body = new StartDungeon();
            body.Section = section;
            MemoryStream stream = GetStream();
            StartDungeon.Serialize(stream, body);
            Send(MsgId.ID_StartDungeon, stream);
        }

        /// <summary>
        /// section, result and score go into one FinishDungeon message.
        /// </summary>
        public void SEND_CG_REQ_FINISH_DUNGEON(UInt32 section, UInt32 result, UInt32 score)
        {
            FinishDungeon body = new FinishDungeon();
            body.Section = section;
            body.Result = result;
            body.Score = score;
            MemoryStream stream = GetStream();
            FinishDungeon.Serialize(stream, body);
            Send(MsgId.ID_FinishDungeon, stream);
        }

        public void SEND_CG_REQ_HERO_ADVANCE(UInt32 netid)
        {
            HeroAdvance body = new HeroAdvance();
            body.Netid = netid;
            MemoryStream stream = GetStream();
            HeroAdvance.Serialize(stream, body);
            Send(MsgId.ID_HeroAdvance, stream);
        }

        public void SEND_CG_REQ_EQUIPT_JEWEL(UInt32 slot_id, UInt32 jewel_id)
        {
            EquiptJewel body = new EquiptJewel();
            body.SlotId = slot_id;
            body.JewelId = jewel_id;
            MemoryStream stream = GetStream();
            EquiptJewel.Serialize(stream, body);
            Send(MsgId.ID_EquiptJewel, stream);
        }

        public void SEND_CG_REQ_CANCEL_JEWEL(UInt32 slot, UInt32 jewel_slot)
        {
            CancelJewel body = new CancelJewel();
            body.Slot = slot;
            body.JewelSlot = jewel_slot;
            MemoryStream stream = GetStream();
            CancelJewel.Serialize(stream, body);
            Send(MsgId.ID_CancelJewel, stream);
        }

        public void SEND_CG_REQ_CMD_EMAIL(UInt32 cmd, UInt32 id)
        {
            CmdEmail body = new CmdEmail();
            body.Cmd = cmd;
            body.Id = id;
            MemoryStream stream = GetStream();
            CmdEmail.Serialize(stream, body);
            Send(MsgId.ID_CmdEmail, stream);
        }

        /// <summary>
        /// Slot goes into ChallengeArena; the outcome is sent separately through
        /// SEND_CG_REQ_CHALLENGE_RESULT.
        /// </summary>
        public void SEND_CG_REQ_CHALLENGE_ARENA(UInt32 slot)
        {
            ChallengeArena body = new ChallengeArena();
            body.Slot = slot;
            MemoryStream stream = GetStream();
            ChallengeArena.Serialize(stream, body);
            Send(MsgId.ID_ChallengeArena, stream);
        }

        public void SEND_CG_REQ_CHALLENGE_RESULT(UInt32 result)
        {
            ChallengeResult body = new ChallengeResult();
            body.Result = result;
            MemoryStream stream = GetStream();
            ChallengeResult.Serialize(stream, body);
            Send(MsgId.ID_ChallengeResult, stream);
        }

        public void SEND_CG_REQ_ALTAR_REWARD(UInt32 type, UInt32 pay)
        {
            AltarReward body = new AltarReward();
            body.Type = type;
            body.Pay = pay;
            MemoryStream stream = GetStream();
            AltarReward.Serialize(stream, body);
            Send(MsgId.ID_AltarReward, stream);
        }

        public void SEND_CG_REQ_FRESH_SHOP(UInt32 id)
        {
            FreshShop body = new FreshShop();
            body.Id = id;
            MemoryStream stream = GetStream();
            FreshShop.Serialize(stream, body);
            Send(Msg.MsgId.ID_FreshShop, stream);
        }

        /// <summary>
        /// Type is assigned twice; the second assignment wins, so the frame carries the type
        /// argument.
        /// </summary>
        public void SEND_CG_REQ_BROAD_CAST(string content, UInt32 type)
        {
            BroadCast body = new BroadCast();
            body.Type = 0;
            body.Content = content;
            body.Type = type;
            MemoryStream stream = GetStream();
            BroadCast.Serialize(stream, body);
            Send(Msg.MsgId.ID_BroadCast, stream);
        }

        /// <summary>
        /// Sends a StarBox message with ID_StarBox; id and num are its only fields.
        /// </summary>
        public void SEND_CG_REQ_CHAPTER_BOX_REWARD(UInt32 id, UInt32 num)
        {
            StarBox body = new StarBox();
            body.Id = id;
            body.Num = num;
            MemoryStream stream = GetStream();
            StarBox.Serialize(stream, body);
            Send(MsgId.ID_StarBox, stream);
        }

        /// <summary>
        /// Sends a Rune message with ID_Rune.
        /// </summary>
        public void SEND_CG_REQ_CHANGE_RUNES(UInt32 slot, UInt32 id)
        {
            Rune body = new Rune();
            body.Slot = slot;
            body.Id = id;
            MemoryStream stream = GetStream();
            Rune.Serialize(stream, body);
            Send(MsgId.ID_Rune, stream);
        }

        /// <summary>
        /// Sends a QuickUseItem message: the target id plus the item list, serialized at call time.
        /// </summary>
        public void SEND_CG_REQ_ADD_EXP(UInt32 id, List<ItemList> items)
        {
            QuickUseItem body = new QuickUseItem();
            body.Id = id;
            body.Items = items;
            MemoryStream stream = GetStream();
            QuickUseItem.Serialize(stream, body);
            Send(MsgId.ID_QuickUseItem, stream);
        }

        public void SEND_CG_REQ_DUNGEON_CLEAN(UInt32 id, UInt32 num)
        {
            DungeonClean body = new DungeonClean();
            body.Id = id;
            body.Num = num;
            MemoryStream stream = GetStream();
            DungeonClean.Serialize(stream, body);
            Send(MsgId.ID_DungeonClean, stream);
        }

        public void SEND_CG_REQ_OPEN_REFINE(UInt32 slot, UInt32 eqslot, UInt32 num, UInt32 color)
        {
            OpenSlotRefine body = new OpenSlotRefine();
            body.Slot = slot;
            body.Eqslot = eqslot;
            body.Num = num;
            body.Color = color;
            MemoryStream stream = GetStream();
            OpenSlotRefine.Serialize(stream, body);
            Send(MsgId.ID_OpenSlotRefine, stream);
        }

        /// <summary>
        /// The lock list reference goes into SlotRefine's Lock field and is serialized immediately.
        /// </summary>
        public void SEND_CG_REQ_REFINE_PROPERTY(UInt32 slot, UInt32 eqslot, List<UInt32> lockdata, UInt32 color)
        {
            SlotRefine body = new SlotRefine();
            body.Slot = slot;
            body.Eqslot = eqslot;
            body.Lock = lockdata;
            body.Color = color;
            MemoryStream stream = GetStream();
            SlotRefine.Serialize(stream, body);
            Send(MsgId.ID_SlotRefine, stream);
        }

        /// <summary>
        /// Result is always 1; the method takes no argument.
        /// </summary>
        public void SEND_CG_REQ_SIGN_PRIZE()
        {
            SignPrize body = new SignPrize();
            body.Result = 1;
            MemoryStream stream = GetStream();
            SignPrize.Serialize(stream, body);
            Send(MsgId.ID_SignPrize, stream);
        }

        public void SEND_CG_REQ_LV_PRIZE(UInt32 lv)
        {
            LvPrize body = new LvPrize();
            body.Lv = lv;
            MemoryStream stream = GetStream();
            LvPrize.Serialize(stream, body);
            Send(MsgId.ID_LvPrize, stream);
        }

        public void SEND_CG_REQ_VIP_PRIZE(UInt32 type, UInt32 lv)
        {
            VipPrize body = new VipPrize();
            body.Type = type;
            body.Lv = lv;
            MemoryStream stream = GetStream();
            VipPrize.Serialize(stream, body);
            Send(MsgId.ID_VipPrize, stream);
        }

        public void SEND_CG_REQ_ITEM_DECOMPOSE(List<ItemList> items)
        {
            ItemDecompose body = new ItemDecompose();
            body.Items = items;
            MemoryStream stream = GetStream();
            ItemDecompose.Serialize(stream, body);
            Send(MsgId.ID_ItemDecompose, stream);
        }

        public void SEND_CG_REQ_CHAT(UInt32 type, string content)
        {
            // The two-argument form passes string.Empty as tname, so the body carries an empty
            // Tname.
            this.SEND_CG_REQ_CHAT(type, content, string.Empty);
        }

        /// <summary>
        /// The frame carries type, content and the target name tname.
        /// </summary>
        public void SEND_CG_REQ_CHAT(UInt32 type, string content, string tname)
        {
            Chat body = new Chat();
            body.Type = type;
            body.Content = content;
            body.Tname = tname;
            MemoryStream stream = GetStream();
            Chat.Serialize(stream, body);
            Send(Msg.MsgId.ID_Chat, stream);
        }
        public void SEND_CG_REQ_BUY_TIME(UInt32 type)
        {
            BuyTime body = new BuyTime();
            body.Type = type;
            MemoryStream stream = GetStream();
            BuyTime.Serialize(stream, body);
            Send(Msg.MsgId.ID_BuyTime, stream);
        }
        /// <summary>
        /// Takes two slots and sends UpEquipt. The overloads below share this name but differ by
        /// parameters and send other messages.
        /// </summary>
        public void SEND_CG_REQ_EQUIPT_UP(UInt32 tslot, UInt32 eqslot)
        {
            UpEquipt body = new UpEquipt();
            body.Tslot = tslot;
            body.Eqslot = eqslot;
            MemoryStream stream = GetStream();
            UpEquipt.Serialize(stream, body);
            Send(Msg.MsgId.ID_UpEquipt, stream);
        }

        /// <summary>
        /// This overload, taking one uint, sends a ResetSection message with ID_ResetSection.
        /// </summary>
        public void SEND_CG_REQ_EQUIPT_UP(UInt32 id)
        {
            ResetSection body = new ResetSection();
            body.Id = id;
            MemoryStream stream = GetStream();
            ResetSection.Serialize(stream, body);
            Send(Msg.MsgId.ID_ResetSection, stream);
        }

        /// <summary>
        /// This overload, taking two strings, sends a WriteEmail message with ID_WriteEmail.
        /// </summary>
        public void SEND_CG_REQ_EQUIPT_UP(string title, string content)
        {
            WriteEmail body = new WriteEmail();
            body.Title = title;
            body.Content = content;
            MemoryStream stream = GetStream();
            WriteEmail.Serialize(stream, body);
            Send(Msg.MsgId.ID_WriteEmail, stream);
        }
        /// <summary>
        /// 兵临城下
        /// </summary>
        public void SEND_CG_REQ_ATTACKCITY(UInt32 id)
        {
            // The city id is the message's only field.
            AttackCity body = new AttackCity();
            body.Id = id;
            MemoryStream stream = GetStream();
            AttackCity.Serialize(stream, body);
            Send(Msg.MsgId.ID_AttackCity, stream);
        }
        /// <summary>
        /// 兵临城下战斗结果
        /// </summary>
        public void SEND_CG_REQ_AttackCityResult(UInt32 result)
        {
            AttackCityResult body = new AttackCityResult();
            body.Result = result;
            MemoryStream stream = GetStream();
            AttackCityResult.Serialize(stream, body);
            Send(Msg.MsgId.ID_AttackCityResult, stream);
        }

        /// <summary>
        /// 进城
        /// </summary>
        public void SEND_CG_REQ_ENTERCITY(UInt32 result)
        {
            EnterCity body = new EnterCity();
            body.Result = result;
            MemoryStream stream = GetStream();
            EnterCity.Serialize(stream, body);
            Send(Msg.MsgId.ID_EnterCity, stream);
        }

        /// <summary>
        /// The city id goes into GiveUpCity's Id field.
        /// </summary>
        public void SEND_CG_REQ_GIVEUPCITY(UInt32 id)
        {
            GiveUpCity body = new GiveUpCity();
            body.Id = id;
            MemoryStream stream = GetStream();
            GiveUpCity.Serialize(stream, body);
            Send(Msg.MsgId.ID_GiveUpCity, stream);
        }
        /// <summary>
        /// 搜索好友
        /// </summary>
        public void SEND_CG_REQ_SEARCH_FRIEND(string name)
        {
            // The search name goes into the Sname field.
            SearchFriend body = new SearchFriend();
            body.Sname = name;
            MemoryStream stream = GetStream();
            SearchFriend.Serialize(stream, body);
            Send(MsgId.ID_SearchFriend, stream);
        }

        public void SEND_CG_REQ_REQ_FRIEND(UInt32 id)
        {
            ReqFriend body = new ReqFriend();
            body.Fid = id;
            MemoryStream stream = GetStream();
            ReqFriend.Serialize(stream, body);
            Send(MsgId.ID_ReqFriend, stream);
        }
        /// <summary>
        /// flag is passed through to AddFriend's Flag field together with the friend id.
        /// </summary>
        public void SEND_CG_REQ_ADD_FRIEND(UInt32 id, uint flag)
        {
            AddFriend body = new AddFriend();
            body.Fid = id;
            body.Flag = flag;
            MemoryStream stream = GetStream();
            AddFriend.Serialize(stream, body);
            Send(MsgId.ID_AddFriend, stream);
        }
        /// <summary>
        /// Same shape as AddFriend: the friend id plus flag, sent as BanFriend.
        /// </summary>
        public void SEND_CG_REQ_BAN_FRIEND(UInt32 id, uint flag)
        {
            BanFriend body = new BanFriend();
            body.Fid = id;
            body.Flag = flag;
            MemoryStream stream = GetStream();
            BanFriend.Serialize(stream, body);
            Send(MsgId.ID_BanFriend, stream);
        }

        public void SEND_CG_REQ_LOOKUP_INFO(UInt32 id)
        {
            LookUpInfo body = new LookUpInfo();
            body.Id = id;
            MemoryStream stream = GetStream();
            LookUpInfo.Serialize(stream, body);
            Send(MsgId.ID_LookUpInfo, stream);
        }
        /// <summary>
        /// 删除好友
        /// </summary>
        public void SEND_CG_REQ_DEL_FRIEND(UInt32 id)
        {
            DelFriend body = new DelFriend();
            body.Id = id;
            MemoryStream stream = GetStream();
            DelFriend.Serialize(stream, body);
            Send(MsgId.ID_DelFriend, stream);
        }

        /// <summary>
        /// 领取任务奖励
        /// </summary>
        public void SEND_CG_REQ_FINISH_TASK(UInt32 id)
        {
            FinishTask body = new FinishTask();
            body.Id = id;
            MemoryStream stream = GetStream();
            FinishTask.Serialize(stream, body);
            Send(MsgId.ID_FinishTask, stream);
        }


        /// <summary>
        /// 请求排行榜
        /// </summary>
        public void SEND_CG_REQ_RANK_DATA(UInt32 type)
        {
            // The ranking type selects which RankDatas list is requested.
            RankDatas body = new RankDatas();
            body.Type = type;
            MemoryStream stream = GetStream();
            RankDatas.Serialize(stream, body);
            Send(MsgId.ID_RankDatas, stream);
        }

        public void SEND_CG_REQ_START_ACTION_FB(UInt32 id)
        {
            StartActivityFB body = new StartActivityFB();
            body.Id = id;
            MemoryStream stream = GetStream();
            StartActivityFB.Serialize(stream, body);
            Send(MsgId.ID_StartActivityFB, stream);
        }

        /// <summary>
        /// Sends ActivityFBResult with both Result and Star set.
        /// </summary>
        public void SEND_CG_REQ_ACTION_FB_RESULT(UInt32 result,UInt32 star)
        {
            ActivityFBResult body = new ActivityFBResult();
            body.Result = result;
            body.Star = star;
            MemoryStream stream = GetStream();
            ActivityFBResult.Serialize(stream, body);
            Send(MsgId.ID_ActivityFBResult, stream);
        }
        #region --------------------------普通地下城-----------------------------------
        public void SEND_CG_REQ_REQ_ADD_GOLD(UInt32 gold)
        {
            AddGold body = new AddGold();
            body.Gold = gold;
            MemoryStream stream = GetStream();
            AddGold.Serialize(stream, body);
            Send(MsgId.ID_AddGold, stream);
        }
        #endregion

        #region -------------------------英雄地下城---------------------------------
        /// <summary>
        /// The id goes into StartHeroLoad; the matching result is sent by
        /// SEND_CG_REQ_REQ_HEROLOAD_RESULT.
        /// </summary>
        public void SEND_CG_REQ_REQ_START_HEROLOAD(UInt32 id)
        {
            StartHeroLoad body = new StartHeroLoad();
            body.Id = id;
            MemoryStream stream = GetStream();
            StartHeroLoad.Serialize(stream, body);
            Send(MsgId.ID_StartHeroLoad, stream);
        }

        /// <summary>
        /// The rersult argument fills Result.
        /// </summary>
        public void SEND_CG_REQ_REQ_HEROLOAD_RESULT(UInt32 rersult)
        {
            HeroLoadResult body = new HeroLoadResult();
            body.Result = rersult;
            MemoryStream stream = GetStream();
            HeroLoadResult.Serialize(stream, body);
            Send(MsgId.ID_HeroLoadResult, stream);
        }
        #endregion

        #region -------------------------世界BOSS-----------------------------------
        /// <summary>
        /// The rersult argument fills BossId.
        /// </summary>
        public void SEND_CG_REQ_REQ_BOSS_RANK(uint rersult)
        {
            RankBoss body = new RankBoss();
            body.BossId = rersult;
            MemoryStream stream = GetStream();
            RankBoss.Serialize(stream, body);
            Send(MsgId.ID_RankBoss, stream);
        }

        public void SEND_CG_REQ_REQ_ATTACK_BOSS(UInt32 damage)
        {
            AttackBoss body = new AttackBoss();
            body.Damage = damage;
            MemoryStream stream = GetStream();
            AttackBoss.Serialize(stream, body);
            Send(MsgId.ID_AttackBoss, stream);
        }

        /// <summary>
        /// Result and damage travel together in one BossFightResult.
        /// </summary>
        public void SEND_CG_REQ_REQ_BOSS_FIGHT_RESULT(UInt32 result, UInt32 damage)
        {
            BossFightResult body = new BossFightResult();
            body.Result = result;
            body.Damage = damage;
            MemoryStream stream = GetStream();
            BossFightResult.Serialize(stream, body);
            Send(MsgId.ID_BossFightResult, stream);
        }
        #endregion
        #region ------------------------------------其他活动--------------------------------------------
        /// <summary>
        /// Sends the same ActivityFBResult message as SEND_CG_REQ_ACTION_FB_RESULT, but sets only
        /// Result; Star stays at its default.
        /// </summary>
        public void SEND_CG_REQ_REQ_ACTIVITYFB_RESULT(UInt32 result)
        {
            ActivityFBResult body = new ActivityFBResult();
            body.Result = result;
            MemoryStream stream = GetStream();
            ActivityFBResult.Serialize(stream, body);
            Send(MsgId.ID_ActivityFBResult, stream);
        }
        #endregion
        /// <summary>
        /// The guide id goes into FinishGuide; UIGlobal guide ids such as CommonGuideEum values are
        /// the kind of number passed here.
        /// </summary>
        public void SEND_CG_REQ_REQ_FINISH_GUIDE(UInt32 id)
        {
            FinishGuide body = new FinishGuide();
            body.Id = id;
            MemoryStream stream = GetStream();
            FinishGuide.Serialize(stream, body);
            Send(MsgId.ID_FinishGuide, stream);
        }

        public void SEND_CG_REQ_REQ_FINISH_ACHIEVEMENT(UInt32 id)
        {
            FinishAchievement body = new FinishAchievement();
            body.Id = id;
            MemoryStream stream = GetStream();
            FinishAchievement.Serialize(stream, body);
            Send(MsgId.ID_FinishAchievement, stream);
        }

        #region PK相关
        /// <summary>
        /// 点击屏幕 发送信息
        /// </summary>
        public void SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT( WarALG waralg, ClreRune clrerune, WarEndData enddata, FRuneData runedata, CBoutData boutdata)
        {
            // Each of the first four parts is set only when its argument is non-null; otherwise it
            // stays at its default.
            SyncPkFight body = new SyncPkFight();
            if (waralg != null)
            {
                body.Waralg = waralg;
            }
            if (clrerune != null)
            {
                body.Rune = clrerune;
            }
            if (enddata != null)
            {
                body.Enddata = enddata;
            }
            if (runedata != null)
            {
                body.Frunedata = runedata;
            }
			// Choice of Boutdata. With no HolyManager, a non-null boutdata argument is used. With
			// a HolyManager whose Servercline.GetInternet() is true, the argument is ignored and
			// Servercline.SetBoutdata() supplies it. With a HolyManager whose GetInternet() is
			// false, a non-null argument is used.
			if (HolyManager._instance != null) {
				if (HolyManager._instance.Servercline.GetInternet ()) {
					body.Boutdata = HolyManager._instance.Servercline.SetBoutdata ();
				} else {
					if (boutdata != null) {
						body.Boutdata = boutdata;
					}
				}
			} else {
				if (boutdata != null) {
					body.Boutdata = boutdata;
				}
			}
			MemoryStream stream = GetStream();
            SyncPkFight.Serialize(stream, body);
            Send(MsgId.ID_SyncPkFight, stream);
        }

        /// <summary>
        /// 服务端向客户端 发送点击屏幕回合信息
        /// </summary>
        public void SEND_CG_REQ_REQ_SYNC_CAMP_SERVE( CBoutData boutdata)
        {
            // Carries only Boutdata, with the same message id as SEND_CG_REQ_REQ_SYNC_CAMP_FIGHT.
            // When boutdata is null, SyncPkFight is sent with every part unset.
            SyncPkFight body = new SyncPkFight();
            if (boutdata != null)
            {
                body.Boutdata = boutdata;
            }
            MemoryStream stream = GetStream();
            SyncPkFight.Serialize(stream, body);
            Send(MsgId.ID_SyncPkFight, stream);
        }
        /// <summary>
        /// 战斗结果 发包
        /// </summary>
        public void SEND_CG_REQ_REQ_CAMP_FIGHT_RESULT(UInt32 result, UInt32 type)
        {
            // Result and type go into PkFightResult.
            PkFightResult body = new PkFightResult();
            body.Result = result;
            body.Type = type;
            MemoryStream stream = GetStream();
            PkFightResult.Serialize(stream, body);
            Send(MsgId.ID_PkFightResult, stream);
        }

        /// <summary>
        /// 尝试PK
        /// </summary>
        public void SEND_CG_REQ_REQ_FRIEND_PK(uint id)
        {
            FriendPk _body = new FriendPk();
            _body.Id = id;
            MemoryStream _stream = GetStream();
            FriendPk.Serialize(_stream, _body);
            Send(MsgId.ID_FriendPk, _stream);
        }

        /// <summary>
        /// 回复PK房间准备
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_FRIEND_PK(uint res, uint id)
        {
            // res and the room or player id go into AnsFriendPk.
            AnsFriendPk _body = new AnsFriendPk();
            _body.Res = res;
            _body.Id = id;
            MemoryStream _stream = GetStream();
            AnsFriendPk.Serialize(_stream, _body);
            Send(MsgId.ID_AnsFriendPk, _stream);
        }

        /// <summary>
        /// 请求房间数据
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_ROOMS_DATA(uint type, uint page)
        {
            // The page argument fills Cpage.
            RoomsData _body = new RoomsData();
            _body.Type = type;
            _body.Cpage = page;
            MemoryStream _stream = GetStream();
            RoomsData.Serialize(_stream, _body);
            Send(MsgId.ID_RoomsData, _stream);
        }

        /// <summary>
        /// 创建房间
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_CREATE_ROOM(string name, string pass, uint type, uint ftype, uint guild)
        {
            // Name, password, type, ftype and guild are copied into CreateRoom unchanged.
            CreateRoom _body = new CreateRoom();
            _body.Name = name;
            _body.Password = pass;
            _body.Type = type;
            _body.Ftype = ftype;
            _body.Guild = guild;
            MemoryStream _stream = GetStream();
            CreateRoom.Serialize(_stream, _body);
            Send(MsgId.ID_CreateRoom, _stream);
        }

        /// <summary>
        /// 进入房间
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_ENTER_ROOM(uint id)
        {
            EnterRoom _body = new EnterRoom();
            _body.Id = id;
            MemoryStream _stream = GetStream();
            EnterRoom.Serialize(_stream, _body);
            Send(MsgId.ID_EnterRoom, _stream);
        }

        /// <summary>
        /// 进入房间换位置
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_CHANGE_SLOT(uint team, uint slot)
        {
            // The target team and slot go into RoomSlot.
            RoomSlot _body = new RoomSlot();
            _body.Team = team;
            _body.Slot = slot;
            MemoryStream _stream = GetStream();
            RoomSlot.Serialize(_stream, _body);
            Send(MsgId.ID_RoomSlot, _stream);
        }

        /// <summary>
        /// 房主踢人
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_KICK_PLAEYR(uint id)
        {
            KickPlayer _body = new KickPlayer();
            _body.Id = id;
            MemoryStream _stream = GetStream();
            KickPlayer.Serialize(_stream, _body);
            Send(MsgId.ID_KickPlayer, _stream);
        }

        /// <summary>
        /// 房主选择战斗
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_SELECT_POST(uint post)
        {
            SelectPost _body = new SelectPost();
            _body.Post = post;
            MemoryStream _stream = GetStream();
            SelectPost.Serialize(_stream, _body);
            Send(MsgId.ID_SelectPost, _stream);
        }

        /// <summary>
        /// 根据观察者选择准备
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_ROOM_READY(uint guild)
        {
            RoomReady _body = new RoomReady();
            _body.Guild = guild;
            MemoryStream _stream = GetStream();
            RoomReady.Serialize(_stream, _body);
            Send(MsgId.ID_RoomReady, _stream);
        }


        #region EC Shop

        /// <summary>
        /// 请求EC商店数据
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_ECSHOP_DATA(uint type,uint stype)
        {
            // type and stype select the ECShopDatas list requested.
            ECShopDatas _body = new ECShopDatas();

            _body.Type = type;
            _body.Stype = stype;
            
            MemoryStream _stream = GetStream();
            ECShopDatas.Serialize(_stream, _body);
            Send(MsgId.ID_ECShopDatas, _stream);
        }

        /// <summary>
        /// 购买EC商店物品
        /// </summary>
        public void SEND_CG_REQ_REQ_ANS_BUY_ECSHOP_ITEM(UInt32 id)
        {
            BuyECShopItem _body = new BuyECShopItem();
            _body.Id = id;

            MemoryStream _stream = GetStream();
            BuyECShopItem.Serialize(_stream, _body);
            Send(MsgId.ID_BuyECShopItem, _stream);
        }

        #endregion
        #endregion

        #region 富人区相关
        public void SEND_CG_REQ_REQ_GET_ACTIVITY_MON(uint type)
        {
            ActivityMon _body = new ActivityMon();
            _body.Type = type;
            MemoryStream _stream = GetStream();
            ActivityMon.Serialize(_stream, _body);
            Send(MsgId.ID_ActivityMon, _stream);
        }


        /// <summary>
        /// 刷新任务和商店
        /// </summary>
        public void SEND_CG_REQ_REQ_FRESH_ACTIVITY_MON(uint type, uint way)
        {
            // type and way go into FreshActivityMon.
            FreshActivityMon _body = new FreshActivityMon();
            _body.Type = type;
            _body.Way = way;
            MemoryStream _stream = GetStream();
            FreshActivityMon.Serialize(_stream, _body);
            Send(MsgId.ID_FreshActivityMon, _stream);
        }

        public void SEND_CG_REQ_REQ_START_ACTIVITY_MON(uint type, uint id)
        {
            // Activity type and task id go into StartActivityMon; the outcome goes separately
            // through SEND_CG_REQ_REQ_FINISH_ACTIVITY_MON.
            StartActivityMon _body = new StartActivityMon();
            _body.Type = type;
            _body.Id = id;
            MemoryStream _stream = GetStream();
            StartActivityMon.Serialize(_stream, _body);
            Send(MsgId.ID_StartActivityMon, _stream);
        }

        public void SEND_CG_REQ_REQ_FINISH_ACTIVITY_MON(uint result)
        {
            FinishActivityMon _body = new FinishActivityMon();
            _body.Result = result;
            MemoryStream _stream = GetStream();
            FinishActivityMon.Serialize(_stream, _body);
            Send(MsgId.ID_FinishActivityMon, _stream);
        }

        public void SEND_CG_REQ_REQ_GET_ACTIVITY_MON_PRIZE(uint type, uint id)
        {
            ActivityMonPrize _body = new ActivityMonPrize();
            _body.Type = type;
            _body.Id = id;
            MemoryStream _stream = GetStream();
            ActivityMonPrize.Serialize(_stream, _body);
            Send(MsgId.ID_ActivityMonPrize, _stream);
        }
        #endregion
        #region 三人行相关
        public void SEND_CG_REQ_REQ_ACTIVITY_ANSWER(UInt32 gold, UInt32 num)
        {
            // Gold and num go into AnswerActivity.
            AnswerActivity _body = new AnswerActivity();
            _body.Gold = gold;
            _body.Num = num;
            MemoryStream _stream = GetStream();
            AnswerActivity.Serialize(_stream, _body);
            Send(MsgId.ID_AnswerActivity, _stream);
        }
        #endregion
        #region 宝箱领取
        public void SEND_CG_REQ_REQ_GET_LIVENESS_PRIZE(uint score)
        {
            GetLivenessPrize _body = new GetLivenessPrize();
            _body.Score = score;
            MemoryStream _stream = GetStream();
            GetLivenessPrize.Serialize(_stream, _body);
            Send(MsgId.ID_GetLivenessPrize, _stream);
        }

        /// <summary>
        /// The gift word is sent as typed in the Word field.
        /// </summary>
        public void SEND_CG_REQ_REQ_GET_GIFTWORD_PRIZE(string word)
        {
            GetGiftWord _body = new GetGiftWord();
            _body.Word = word;
            MemoryStream _stream = GetStream();
            GetGiftWord.Serialize(_stream, _body);
            Send(MsgId.ID_GetGiftWord, _stream);
        }
        #endregion
        #region 等级 成长 连续
        public void SEND_CG_REQ_REQ_GET_ACTIVITY_PRIZE(uint type,uint slot)
        {
            // type and slot choose which GetActivityPrize reward is claimed.
            GetActivityPrize _body = new GetActivityPrize();
            _body.Type = type;
            _body.Slot = slot;
            MemoryStream _stream = GetStream();
            GetActivityPrize.Serialize(_stream, _body);
            Send(MsgId.ID_GetActivityPrize, _stream);
        }

        /// <summary>
        /// 领取限时等级奖励
        /// </summary>
        public void SEND_CG_REQ_REQ_GET_TIME_LV_PRIZE(uint id)
        {
            TimeLvPrize _body = new TimeLvPrize();
            _body.Id = id;
            MemoryStream _stream = GetStream();
            TimeLvPrize.Serialize(_stream, _body);
            Send(MsgId.ID_TimeLvPrize, _stream);
        }

        public void SEND_CG_REQ_REQ_GET_GROW_UP_PRIZE(uint id)
        {
            GetGrowUpPrize _body = new GetGrowUpPrize();
            _body.Id = id;
            MemoryStream _stream = GetStream();
            GetGrowUpPrize.Serialize(_stream, _body);
            Send(MsgId.ID_GetGrowUpPrize, _stream);
        }

        public void SEND_CG_REQ_REQ_GET_SERIAL_PRIZE(uint id)
        {
            GetSerialPrize _body = new GetSerialPrize();
            _body.Id = id;
            MemoryStream _stream = GetStream();
            GetSerialPrize.Serialize(_stream, _body);
            Send(MsgId.ID_GetSerialPrize, _stream);
        }

        #endregion
        #region --------------------限时充值/7日充值----------------------
        /// <summary>
        /// 申请订单
        /// </summary>
        public void SEND_CG_REQ_REQ_BUY_BILL(uint pf, uint id)
        {
            // pf and id go into BuyBill's Pf and Buyid fields.
            BuyBill _body = new BuyBill();
            _body.Pf = pf;
            _body.Buyid = id;
            MemoryStream _stream = GetStream();
            BuyBill.Serialize(_stream, _body);
            Send(MsgId.ID_BuyBill, _stream);
        }
        #endregion
        #region ----------------------公示排名---------------------
        /// <summary>
        /// 先获取一个排行 再请求进行公布
        /// </summary>
        public void SEND_CG_REQ_REQ_NOTICE_PVP(uint id)
        {
            NoticePVP _body = new NoticePVP();
            _body.Id = id;
            MemoryStream _stream = GetStream();
            NoticePVP.Serialize(_stream, _body);
            Send(MsgId.ID_NoticePVP, _stream);
        }
        #endregion
        #region -----------------限时累计充值--------------------
        /// <summary>
        /// 领取奖励
        /// </summary>
        public void SEND_CG_REQ_GET_TIMERMB_PRIZE(uint id)
        {
            TimeRmbPrize _body = new TimeRmbPrize();
            _body.Id = id;
            MemoryStream _stream = GetStream();
            TimeRmbPrize.Serialize(_stream, _body);
            Send(MsgId.ID_TimeRmbPrize, _stream);
        }
        #endregion
        #region -----------------版本强制更新--------------------
        /// <summary>
        /// 服务器强制更新
        /// </summary>
        public void SEND_CG_REQ_SERVER_VERSION(string version)
        {
            // The client's version string is sent in SrvVersion's Version field.
            SrvVersion _body = new SrvVersion();
            _body.Version = version;
            MemoryStream _stream = GetStream();
            SrvVersion.Serialize(_stream, _body);
            Send(MsgId.ID_SrvVersion, _stream);
        }
        #endregion
        #region 英雄大师对战
        /// <summary>
        /// 发包取消匹配
        /// </summary>
        /// <param name="slot">槽号</param>
        public void SEND_CG_REQ_CANCEL_FIGHT(uint slot)
        {
            CancelFight _body = new CancelFight();
            _body.Slot = slot;
            MemoryStream _stream = GetStream();
            CancelFight.Serialize(_stream, _body);
            Send(MsgId.ID_CancelFight, _stream);
        }

        /// <summary>
        /// 发包进入地图
        /// </summary>
        public void SEND_CG_REQ_ENTER_MAP(uint id)
        {
            EnterMap _body = new EnterMap();
            _body.Id = id;
            MemoryStream _stream = GetStream();
            EnterMap.Serialize(_stream, _body);
            Send(MsgId.ID_EnterMap, _stream);
        }

        /// <summary>
        /// 发包点数战斗 true胜利 falsh 失败
        /// </summary>
        /// <param name="section">关卡</param>
        /// <param name="point">点数</param>
        /// <param name="result">结果</param>
        /// <param name="blood">血量</param>
        public void SEND_CG_REQ_ATTACK_POINT_RESULT(uint section, uint point, uint result, List<HeroBlood> blood)
        {
            // Result, section, point and the blood list reference go into AttackPointResult,
            // serialized during this call.
            AttackPointResult _body = new AttackPointResult();
            _body.Result = result;
            _body.Section = section;
            _body.Point = point;
            _body.Blood = blood;
            MemoryStream _stream = GetStream();
            AttackPointResult.Serialize(_stream, _body);
            Send(MsgId.ID_AttackPointResult, _stream);
        }
        #endregion

        #region 宝石熔解
        /// <summary>
        /// 放一个宝石进熔解池
        /// </summary>
        /// <param name="id">宝石对应masterid</param>
        /// <param name="slot">对应背包格子子</param>
        public void SEND_CG_REQ_PUT_POOL(uint id, uint slot)
        {
            // The id and the bag slot go into PutPool.
            PutPool _body = new PutPool();
            _body.Id = id;
            _body.Slot = slot;
            MemoryStream _stream = GetStream();
            PutPool.Serialize(_stream, _body);
            Send(MsgId.ID_PutPool, _stream);
        }

        /// <summary>
        /// 从熔解池取出
        /// </summary>
        /// <param name="slot">熔解池对应格子</param>
        public void SEND_CG_REQ_OUT_POOL(uint slot)
        {
            OutPool _body = new OutPool();
            _body.Slot = slot;
            MemoryStream _stream = GetStream();
            OutPool.Serialize(_stream, _body);
            Send(MsgId.ID_OutPool, _stream);
        }

        /// <summary>
        /// 一键添加熔解
        /// </summary>
        /// <param name="slot">熔解池对应格子</param>
        public void SEND_CG_QUICK_POOL(uint slot)
        {
            QuickPool _body = new QuickPool();
            _body.Slot = slot;
            MemoryStream _stream = GetStream();
            QuickPool.Serialize(_stream, _body);
            Send(MsgId.ID_QuickPool, _stream);
        } 

        /// <summary>
        /// 开启对应格子
        /// </summary>
        public void SEND_CG_OPEN_POOL_SLOT(uint slot)
        {
            OpenPoolSlot _body = new OpenPoolSlot();
            _body.Slot = slot;
            MemoryStream _stream = GetStream();
            OpenPoolSlot.Serialize(_stream, _body);
            Send(MsgId.ID_OpenPoolSlot, _stream);
        }

        /// <summary>
        /// 宝石熔解
        /// </summary>
        public void SEND_CG_START_KNEAD(uint id,uint type)
        {
            // id and type go into StartKnead.
            StartKnead _body = new StartKnead();
            _body.Id = id;
            _body.Type = type;
            MemoryStream _stream = GetStream();
            StartKnead.Serialize(_stream, _body);
            Send(MsgId.ID_StartKnead, _stream);
        }
        #endregion
        #region 天赋编制 宝镶格子升级
        /// <summary>
        /// 占星师推荐天赋
        /// </summary>
        public void SEND_CG_FORMAT_SLOT_UP(uint slot, uint type, uint way)
        {
            // slot, type and way go into SlotUp.
            SlotUp _body = new SlotUp();
            _body.Slot = slot;
            _body.Type = type;
            _body.Way = way;
            MemoryStream _stream = GetStream();
            SlotUp.Serialize(_stream, _body);
            Send(MsgId.ID_SlotUp, _stream);
        }
        #endregion
        #region 爵位商店购买
        /// <summary>
        /// 爵位商店购买
        /// </summary>
        public void SEND_CG_BUY_GENTRY_SHOP(uint type)
        {
            BuyGentryShop _body = new BuyGentryShop();
            _body.Type = type;
            MemoryStream _stream = GetStream();
            BuyGentryShop.Serialize(_stream, _body);
            Send(MsgId.ID_BuyGentryShop, _stream);
        }
        #endregion
        #region 支付成功、失败
        /// <summary>
        /// 支付成功
        /// </summary>
        public void SEND_CG_ID_PayOk(string pay)
        {
            // The bill number string fills PayOk's Billno; like every message, it is base64-framed
            // by Send.
            PayOk body = new PayOk();
            body.Billno = pay;
            MemoryStream stream = GetStream();
            PayOk.Serialize(stream, body);
            Send(Msg.MsgId.ID_PayOk, stream);
        }
        #endregion
    }
}

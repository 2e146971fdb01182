/*
 * Checks that single network messages encode and decode their bodies as expected, without a
 * connection. Each test either writes a body field by field with NetWriteBuffer or encodes a
 * client request, then decodes it into the matching server message through Wire and checks the
 * fields. The cases cover derived values, optional sections, string framing that must survive a
 * round trip, and a body too short to decode.
 */
using System.IO;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Charge;
using PrideLor.Client.Network.Wedding;
using Xunit;

namespace Client.Tests
{
    public class MessageTests
    {
        [Fact]
        public void CatWalkSeasonRewardsGetTheirBeginIndexFromThePreviousCondition()
        {
            NetWriteBuffer body = new NetWriteBuffer();
            // Two reward entries; each is a byte, its condition, an int, one item (5001), then the
            // rest of the entry's fields, of which 100 is the money.
            body.PutUShort(2);
            foreach (int condition in new[] { 3, 10 })
            {
                body.PutByte(0);
                body.PutInt(condition);
                body.PutInt(0);
                body.PutUShort(1);
                body.PutUInt(5001);
                body.PutUShort(2);
                body.PutInt(-1);
                body.PutInt(100);
                body.PutInt(0);
            }
            GameMsg_S2C_TShow_RequestSeasonRewardRes res = new GameMsg_S2C_TShow_RequestSeasonRewardRes();

            res.doDecode(Wire.Read(body));

            // Each entry's begin index is one past the previous condition: 1 for the first (no
            // previous), and 3 + 1 = 4 for the second.
            Assert.Equal(1, res.m_listRewards[0].m_nSeasonRewardBeginIndex);
            Assert.Equal(4, res.m_listRewards[1].m_nSeasonRewardBeginIndex);
            Assert.Equal(5001u, res.m_listRewards[1].m_RewardItem.m_ListRewardItems[0].m_nItemID);
            Assert.Equal(100, res.m_listRewards[1].m_RewardItem.m_nMoney);
        }

        [Fact]
        public void WeddingPasswordIsReadBackWithTheSameStringFraming()
        {
            // Non-ASCII text checks that the request's string framing is what the reply's decoder
            // reads back.
            GameMsg_C2S_ChangeWeddingRoomPwd request = new GameMsg_C2S_ChangeWeddingRoomPwd { m_NewPwd = "婚礼1234" };
            GameMsg_S2C_ChangeWeddingRoomPwdSuc reply = new GameMsg_S2C_ChangeWeddingRoomPwdSuc();

            reply.doDecode(Wire.Encode(request));

            Assert.Equal("婚礼1234", reply.m_NewPwd);
        }

        [Fact]
        public void WeddingPlayerTypeRequestIsReadBackByItsSuccessReply()
        {
            GameMsg_C2S_SetWeddingPlayerType request = new GameMsg_C2S_SetWeddingPlayerType { m_RoleId = 4242, m_PlayerType = 2 };
            GameMsg_S2C_SetWeddingPlayerTypeSuc reply = new GameMsg_S2C_SetWeddingPlayerTypeSuc();

            reply.doDecode(Wire.Encode(request));

            Assert.Equal(4242u, reply.m_RoleId);
            Assert.Equal(2, reply.m_PlayerType);
        }

        [Fact]
        public void FirstPaymentRewardsReadRulesThenRewards()
        {
            NetWriteBuffer body = new NetWriteBuffer();
            // The request has an empty body, and encoding still returns true.
            Assert.True(new GameMsg_C2S_GetFirstPaymentRewards().doEncode(body));
            Assert.Empty(body.ToArray());
            body.PutUShort(1);
            // One rule of six ints; the decoder takes the second as the range upper bound (98) and
            // the sixth as the money quota (1000).
            foreach (int value in new[] { 6, 98, 10, 500, 1, 1000 })
            {
                body.PutInt(value);
            }
            // Then one reward item, 3003, and the remaining values the decoder reads.
            body.PutUShort(1);
            body.PutUInt(3003);
            body.PutUShort(1);
            body.PutInt(7 * 24 * 3600);
            GameMsg_S2C_GetFirstPaymentRewardsRes res = new GameMsg_S2C_GetFirstPaymentRewardsRes();

            res.doDecode(Wire.Read(body));

            Assert.Equal(98, res.m_RuleList[0].m_nChargeRangeUpper);
            Assert.Equal(1000, res.m_RuleList[0].m_nChargeMoneyQuota);
            Assert.Equal(3003u, res.m_listRewards[0].m_nItemID);
        }

        [Fact]
        public void QuotaRechargeReadsNothingMoreWhenClosed()
        {
            NetWriteBuffer body = new NetWriteBuffer();
            body.PutBool(false);
            // When the leading flag is false, decoding stops there: the 9 that follows is never
            // read as a count, so the list stays empty.
            body.PutUShort(9);
            GameMSG_S2C_QuotaRecharge closed = new GameMSG_S2C_QuotaRecharge();
            closed.doDecode(Wire.Read(body));
            Assert.Empty(closed.m_InfoList);

            body = new NetWriteBuffer();
            // Open: an empty list (count 0), then the success flag and the value 66.
            body.PutBool(true);
            body.PutUShort(0);
            body.PutBool(true);
            body.PutUInt(66);
            GameMSG_S2C_QuotaRecharge open = new GameMSG_S2C_QuotaRecharge();
            open.doDecode(Wire.Read(body));
            Assert.True(open.m_bIsSucceedReturn);
            Assert.Equal(66u, open.m_nGiftToPtBind);
        }

        [Fact]
        public void ABodyCutShortThrowsOnDecode()
        {
            NetWriteBuffer body = new NetWriteBuffer();
            body.PutByte(1);
            // The string claims 10 bytes but only one follows, so decoding runs past the end and
            // throws.
            body.PutUShort(10);
            body.PutByte((byte)'a');

            Assert.Throws<EndOfStreamException>(() => new GameMsg_S2C_KickWeddingPlayerFail().doDecode(Wire.Read(body)));
        }
    }
}

namespace PrideLor.Client.Logic.MsgBox
{
    /// <summary>
    /// The kinds of notice a TipInfo carries.
    /// </summary>
    public enum TipMsgType
    {
        CeremonyNotice,
        DanceGroupInvitationAlert,
        SelfWeddingAlert,
        AuctionBidNotice,
    }
}

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The amusement room events by the id the server sends, as AmusementEvent numbers them.
    /// </summary>
    public enum AmusementEventType : byte
    {
        MerryGoRound = (byte)PrideLor.Client.Common.AmusementEvent.MerryGoRound,
        PushSwing = (byte)PrideLor.Client.Common.AmusementEvent.PushSwing,
        UnderseaBoat = (byte)PrideLor.Client.Common.AmusementEvent.UnderseaBoat,
    }
}

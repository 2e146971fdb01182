namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// A catwalk team member's cloth group: the player and its sex.
    /// </summary>
    public class TShowPlayerClothGroupProfile
    {
        public uint m_nRoleID;
        public bool m_isBoy;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_isBoy = DataIn.GetBool();
        }
    }
}

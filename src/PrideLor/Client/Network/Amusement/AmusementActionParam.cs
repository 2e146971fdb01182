/*
 * Gives each amusement action a parameter object that writes its request body and reads the
 * server's reply body. CreateParam maps an action type byte to the matching subclass, and each
 * subclass overrides ActionType and only the encode or decode step it needs; the empty base
 * methods mean a side with nothing to send or read writes and reads nothing.
 */
using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// A request writes what the client asks, a reply reads what the server did.
    /// </summary>
    public abstract class AmusementActionParam
    {
        public abstract byte ActionType { get; }

        public virtual void doEncode(NetWriteBuffer DataOut)
        {
        }

        public virtual void doDecode(NetReadBuffer DataIn)
        {
        }

        /// <summary>
        /// Null for an action type that has no parameter class.
        /// </summary>
        public static AmusementActionParam CreateParam(byte actionType)
        {
            // The byte is cast to AmusementActionType, so any value without a case, including ones
            // the enum does not name, falls through to the null return; callers must check for
            // null.
            switch ((AmusementActionType)actionType)
            {
                case AmusementActionType.UseDevice:
                    return new AmusementActionParam_UseItem();
                case AmusementActionType.LeaveDevice:
                    return new AmusementActionParam_StopUseItem();
                case AmusementActionType.InviteDevice:
                    return new AmusementActionParam_Invite();
                case AmusementActionType.RequestDevice:
                    return new AmusementActionParam_GetRequest();
                case AmusementActionType.ResponseDevice:
                    return new AmusementActionParam_Response();
                case AmusementActionType.Pose:
                    return new AmusementActionParam_Pose();
                case AmusementActionType.StopPose:
                    return new AmusementActionParam_StopPose();
                case AmusementActionType.GetTimeEggGiftList:
                    return new AmusementActionParam_GetTimeEggGiftList();
                case AmusementActionType.OpenTimeEgg:
                    return new AmusementActionParam_OpenTimeEgg();
            }
            return null;
        }
    }
}

using PrideLor.Client.Common;
using PrideLor.Client.Logic.Amusement;

namespace PrideLor.Client.Logic.Vehicle
{
    /// <summary>
    /// The local player's vehicle state.
    /// </summary>
    public static class VehicleData
    {
        public static bool IsOnVehicle = false;

        // Leaving a room of any type takes the player off its vehicle.
        public static void QuitRoom(byte roomType)
        {
            IsOnVehicle = false;
        }

        // The passengers ride with the owner, so the owner's move state is the vehicle's.
        public static void SyncVehiclePlayerAnimation(uint ownerID, AniMoveState moveState)
        {
            PlayerBase owner = AmusementData.GetAmusementPlayerById(ownerID);
            if (owner != null)
            {
                owner.MovementMotor.IsMoving = moveState == AniMoveState.Move;
            }
        }
    }
}

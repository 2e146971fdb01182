namespace PrideLor.Client.Logic.Vehicle
{
    /// <summary>
    /// The local player's vehicle state.
    /// </summary>
    public static class VehicleData
    {
        public static bool IsOnVehicle = false;

        /// <summary>
        /// Leaving a room of the given type takes the player off its vehicle.
        /// </summary>
        public static void QuitRoom(byte roomType)
        {
            IsOnVehicle = false;
        }
    }
}

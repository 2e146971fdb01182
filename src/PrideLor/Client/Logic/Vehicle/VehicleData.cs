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
    }
}

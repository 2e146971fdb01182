namespace PrideLor.Client.Logic.Room
{
    /// <summary>
    /// What the theme room switch window counts down from, and the tip it shows meanwhile.
    /// </summary>
    public class ThemeRoomSwitchParam
    {
        public int CountdownTime;
        public string Tips = string.Empty;
    }
}

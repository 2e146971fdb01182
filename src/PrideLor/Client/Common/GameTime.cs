namespace PrideLor.Client.Common
{
    /// <summary>
    /// A span of seconds split into days, hours, minutes and seconds.
    /// </summary>
    public class GameTime
    {
        public int Day { get; private set; }
        public int Hour { get; private set; }
        public int Minute { get; set; }
        public int Second { get; private set; }

        public GameTime(float seconds)
        {
            int total = seconds > 0f ? (int)seconds : 0;
            Day = total / 86400;
            Hour = total % 86400 / 3600;
            Minute = total % 3600 / 60;
            Second = total % 60;
        }
    }
}

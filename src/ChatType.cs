/// <summary>
/// Which way a chat list grows from its start: newest at the bottom (Up) or at the top (Down).
/// </summary>
public enum ChatType
{
    Up,
    Down,
}

using System.Collections.Generic;

/// <summary>
/// The on-screen joystick: the windows that asked are told when it moves.
/// </summary>
public class JoystickControl
{
    public delegate void OnMoved();

    private static JoystickControl s_Singletion = new JoystickControl();

    public List<OnMoved> m_MoveCallBacks = new List<OnMoved>();

    public static JoystickControl Singletion
    {
        get { return s_Singletion; }
    }

    public void AddMoveCallBack(OnMoved callBack)
    {
        if (!m_MoveCallBacks.Contains(callBack))
        {
            m_MoveCallBacks.Add(callBack);
        }
    }

    public void RemoveMoveCallBack(OnMoved callBack)
    {
        m_MoveCallBacks.Remove(callBack);
    }
}

/// <summary>
/// Deferred scene actions: each subclass captures its target and arguments when constructed and
/// applies them only when Execute is called, while the base Execute does nothing. The player
/// animation commands pack animation name, duration and wrap mode into a new AmuseAniEventParam,
/// and the state variant adds a finish callback and its data. They deliver it with Unity's
/// SendMessage, so a player with no matching receiver is skipped silently. The transform commands
/// set parent, local position or local rotation directly.
/// </summary>
public class Command
{
	public Command()
	{
	}

	public virtual void Execute()
	{
	}
}

public class Command_PlayerAnimation : Command
{
	private PlayerBase m_Player;
	private AmuseAniEventParam m_Param;
	public Command_PlayerAnimation(PlayerBase player, string aniName, float duration, UnityEngine.WrapMode mode) : base()
	{
		m_Player = player;
		m_Param = new AmuseAniEventParam();
		m_Param.m_AniName = aniName;
		m_Param.m_Duration = duration;
		m_Param.m_WrapMode = mode;
	}

	public override void Execute()
	{
		// DontRequireReceiver means no error is logged when no component on the player's
		// GameObject has a PlayBehaviourAnimation method.
		m_Player.SendMessage("PlayBehaviourAnimation", m_Param, UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
}

public class Command_StopPlayerAnimation : Command
{
	private PlayerBase m_Player;
	public Command_StopPlayerAnimation(PlayerBase player)
		: base()
	{
		m_Player = player;
	}

	public override void Execute()
	{
		m_Player.SendMessage("StopBehaviourAnimation", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
}

public class Command_SetParent : Command
{
	private UnityEngine.Transform m_Trans;
	private UnityEngine.Transform m_Parent;

	public Command_SetParent(UnityEngine.Transform objTrans, UnityEngine.Transform parTrans)
		: base()
	{
		m_Trans = objTrans;
		m_Parent = parTrans;
	}

	public override void Execute()
	{
		// Assigning Transform.parent keeps the object's world position, so its local position
		// changes to match the new parent.
		m_Trans.parent = m_Parent;
	}
}

public class Command_SetLocalPosition : Command
{
	private UnityEngine.Transform m_Trans;
	private UnityEngine.Vector3 m_Position = UnityEngine.Vector3.zero;

	public Command_SetLocalPosition(UnityEngine.Transform objTrans, UnityEngine.Vector3 position)
		: base()
	{
		m_Trans = objTrans;
		m_Position = position;
	}

	public override void Execute()
	{
		// The local position is relative to the current parent, so running this after a
		// Command_SetParent places the object relative to the new parent.
		m_Trans.localPosition = m_Position;
	}
}

public class Command_SetLocalRotation : Command
{
	private UnityEngine.Transform m_Trans;
	private UnityEngine.Quaternion m_Rotation = new UnityEngine.Quaternion(0, 0, 0, 0);

	public Command_SetLocalRotation(UnityEngine.Transform objTrans, UnityEngine.Quaternion rotation)
		: base()
	{
		m_Trans = objTrans;
		m_Rotation = rotation;
	}

	public override void Execute()
	{
		m_Trans.localRotation = m_Rotation;
	}
}

public class Command_PlayerStateAnimation : Command
{
	private PlayerBase m_Player;
	private AmuseAniEventParam m_Param;
	public Command_PlayerStateAnimation(PlayerBase player, 
		string aniName, float duration, UnityEngine.WrapMode mode,
		PrideLor.Client.Logic.Amusement.SceneBehaviourParam.OnFinished finish,
		object finishData) : base()
	{
		m_Player = player;
		m_Param = new AmuseAniEventParam();
		m_Param.m_AniName = aniName;
		m_Param.m_Duration = duration;
		m_Param.m_WrapMode = mode;
		m_Param.m_Finish = finish;
		m_Param.m_FinishData = finishData;
	}

	public override void Execute()
	{
		// This payload also carries m_Finish and m_FinishData, which Command_PlayerAnimation
		// leaves unset.
		m_Player.SendMessage("PlayStateAnimation", m_Param, UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// Lets callers click a welfare entry and read its open flag, sprite name and state.
/// </summary>
public interface IWelfare
{
	void OnClickBtn();

	bool IsOpening();
	
	string GetSpritName();

	bool GetState();
}

using System.Collections;

/// <summary>
/// The behaviour of the indoor ceremony scene, where the rookies are welcomed.
/// </summary>
public abstract class ICeremonyInScene : IScenceType
{
    public abstract IEnumerator IEPlayerEnterScene();
}

/// <summary>
/// Holds the fire character's Die flag, which GameManager clears on revive.
/// </summary>
public class FireController : SingletonMonoBehaviour<FireController>
{
    public bool Die;
}

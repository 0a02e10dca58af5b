public class IceController : SingletonMonoBehaviour<IceController>
{
    /// <summary>
    /// False until some other code sets it.
    /// </summary>
    public bool Die;
}

/*
 * Event keys for EventDispatcher; posting UpdateCoin makes TextData redraw its counts.
 */
namespace GameTool
{
    public enum EventID
    {
        None = 0,
        UpdateCoin,
    }
}

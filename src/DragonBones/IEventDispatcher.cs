/*
 * Declares an event dispatcher keyed by type name. Listeners registered for a name receive that
 * name and a payload of T when the event is dispatched.
 */
namespace DragonBones
{
    public delegate void ListenerDelegate<T>(string type, T eventObject);

    /// <summary>
    /// - The event dispatcher interface.
    /// </summary>
    public interface IEventDispatcher<T>
    {
        bool HasEventListener(string type);

        void AddEventListener(string type, ListenerDelegate<T> listener);

        void RemoveEventListener(string type, ListenerDelegate<T> listener);

        void DispatchEvent(string type, T eventObject);
    }
}

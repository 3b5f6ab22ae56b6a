/*
 * A static broadcast of arbitrary event objects. Subscribers filter by type, for example
 * DocumentChangedEvent, which carries the changed item.
 */
using System;

namespace QuabeRa.Utils.Events;

public static class EventPublisher
{
    public static event Action<object> EventSent;

    public static void SendEvent(object e) => EventSent?.Invoke(e);
}

public class DocumentChangedEvent
{
    public DocumentChangedEvent(object item) => Item = item;

    public object Item { get; }
}

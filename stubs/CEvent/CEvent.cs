// Stands in for the event-dispatcher library's CEvent, the event object a DataEventHandlerFunction
// receives; nothing in the game reads a member of it.
public class CEvent {
}

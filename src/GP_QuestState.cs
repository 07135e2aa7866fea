// Represent the state of a quest.
public enum GP_QuestState {
	/// <summary>
	/// Starts at 1; zero names no state, so the default matches no member.
	/// </summary>
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6 // this will only happen when a time limit is present
}

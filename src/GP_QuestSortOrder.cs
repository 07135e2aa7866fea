// Sort order for when using the load quests list
public enum GP_QuestSortOrder {
    /// <summary>
    /// Zero, the default, sorts recently updated quests first.
    /// </summary>
    SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
    SORT_ORDER_ENDING_SOON_FIRST = 1
}

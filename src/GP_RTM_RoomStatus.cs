/// <summary>
/// ROOM_VARIANT_DEFAULT at -1 is a variant value, not a status; the room statuses proper run 0 to
/// 3.
/// </summary>
public enum GP_RTM_RoomStatus {
    /**
     * Room variant placeholder indicating that the room does not specify a variant.
     */
    ROOM_VARIANT_DEFAULT = -1,

    /**
     * Room status code indicating that we are waiting for other players to accept invitations.
     */
    ROOM_STATUS_INVITING = 0,
    
    /**
     * Room status code indicating that we are waiting for Android to auto-match us with other players.
     */
    ROOM_STATUS_AUTO_MATCHING = 1,

    /**
     * Room status code indicating that we are in the process of connecting to the game server.
     */
ROOM_STATUS_CONNECTING=2  ,

    /**
     * Room status code indicating that we are currently actively engaged in a game.
     */
ROOM_STATUS_ACTIVE=3 
}

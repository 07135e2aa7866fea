/// <summary>
/// Numbered 0 to 6 without gaps. Zero is STATUS_NOT_INVITED_YET, so a field never assigned reads as
/// a participant not yet invited.
/// </summary>
public enum GP_RTM_ParticipantStatus {
    /**
     * Status constant indicating that this participant has not been invited
     * to join the room yet.
     */
    STATUS_NOT_INVITED_YET = 0,
    
    /**
     * Status constant indicating that this participant has been invited to join the room.
     */
    STATUS_INVITED = 1,
    
    /**
     * Status constant indicating that this participant has joined the room.
     */
    STATUS_JOINED = 2,
    
    /**
     * Status constant indicating that this participant has declined the invitation to join the room.
     */
    STATUS_DECLINED = 3,
    
    /**
     * Status constant indicating that this participant has left the room before the game began.
     */
    STATUS_LEFT = 4,
    
    /**
     * Status constant indicating that this participant has finished the game.
     */
    STATUS_FINISHED = 5,
    
    /**
     * Status constant indicating that this participant has either not responded to the invitation yet or left the game without explicitly declining the invitation.
     */
    STATUS_UNRESPONSIVE = 6
}

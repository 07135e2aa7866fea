// Stands in for the T-Rank ranking SDK's score order and error code.
public enum TRScoreOrder { ASC = 0, DESC = 1 }

public enum TRError { NONE = 0 }

// Stands in for the T-Rank ranking SDK's board description; ToString shows what it was made with.
public class TRBoardUnity {
	readonly string description;

	TRBoardUnity(string description){
		this.description = description;
	}

	public static TRBoardUnity getNumberBoard(string boardID, string title, TRScoreOrder order, string unit, int decimalDigits){
		return new TRBoardUnity(boardID + " \"" + title + "\" " + order + " " + unit + " " + decimalDigits);
	}

	public override string ToString(){
		return description;
	}
}

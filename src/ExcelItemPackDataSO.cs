using UnityEngine;
using System.Collections.Generic;

public class ExcelItemPackDataSO : ScriptableObject {

	/// <summary>
	/// One row per pack; ItemPurchaseManager takes the first row of each pack.
	/// </summary>
	public List<ItemPackData> list = new List<ItemPackData>();
}

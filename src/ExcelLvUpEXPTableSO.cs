/*
 * Asset holding the cumulative EXP thresholds read by LvUpEXPTable.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExcelLvUpEXPTableSO : ScriptableObject {
	public List<int> list = new List<int>();
}

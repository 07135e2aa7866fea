/*
 * Asset that holds a serialized list of ChallengeData entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExcelChallengeDataSO : ScriptableObject 
{
	public List<ChallengeData> list;
}

/*
 * Stores one callback and runs it when the reward button is touched.
 */
using UnityEngine;
using System;

public class CS_RewardTable : MonoBehaviour
{
	private Action buttonTouchedcallback;

	public void initialze(Action callback)
	{
		buttonTouchedcallback = callback;
	}

	public void rewardButtonTouched()
	{
		buttonTouchedcallback();
	}
}

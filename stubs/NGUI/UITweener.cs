// Stand-in for NGUI's UITweener: while enabled, after delay it moves its factor between 0 and 1 over
// duration (scaled time, or real frame time with ignoreTimeScale) and applies it each frame. On reaching
// the end it is heading for, it turns itself off and runs onFinished, then callWhenFinished on eventReceiver.
// The animation curve is kept but not evaluated: the factor is applied as it is.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public AnimationCurve animationCurve = new AnimationCurve();
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mFactor;
	float mDirection = 1f;
	bool mStarted;
	float mDelayLeft;

	// Sets the tweened value for a factor in 0..1.
	protected abstract void Apply(float factor);

	void Update()
	{
		float delta = ignoreTimeScale ? EngineHost.FrameLength : Time.deltaTime;
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		// Here and below, a hair short of the end counts as the end, so rounding costs no extra frame.
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 1e-5f)
				return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		mFactor += duration > 0f ? mDirection * delta / duration : mDirection;
		bool finished = mDirection > 0f ? mFactor >= 1f - 1e-5f : mFactor <= 1e-5f;
		if (finished)
			mFactor = mDirection > 0f ? 1f : 0f;
		Apply(mFactor);
		if (finished)
			Finish();
	}

	void Finish()
	{
		enabled = false;
		// A delegate may remove itself, or others, while the list runs.
		foreach (EventDelegate del in onFinished.ToArray())
		{
			if (onFinished.Contains(del))
				del.Execute();
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			// Like SendMessage: every script on the receiver that has the method runs it.
			string method = callWhenFinished;
			foreach (Component c in eventReceiver.GetComponentsInChildren(typeof(MonoBehaviour)))
			{
				if (c.gameObject == eventReceiver)
					new EventDelegate((MonoBehaviour)c, method).Execute();
			}
		}
	}

	public void PlayForward()
	{
		mDirection = 1f;
		enabled = true;
	}

	public void PlayReverse()
	{
		mDirection = -1f;
		enabled = true;
	}

	// Back to the start of the current direction, delay included, and applies it.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Apply(mFactor);
	}

	public void AddOnFinished(EventDelegate del)
	{
		if (!onFinished.Contains(del))
			onFinished.Add(del);
	}

	public void RemoveOnFinished(EventDelegate del)
	{
		onFinished.Remove(del);
	}
}

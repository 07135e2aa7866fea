using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Routines advance only while an instance of this component updates. The list and the pause flag
/// are static, so all instances share them.
/// </summary>
public class MyCoroutine : MonoBehaviour
{
    static List<Routine> routineList = new List<Routine>();
    static bool inPause = false;

    public class Routine
    {
        public IEnumerator routine;
        public float waitTime;
        public bool finished;

        public Routine(IEnumerator r)
        {
            this.routine = r;
            this.waitTime = 0f;
        }
    }

    /// <summary>
    /// Yield this to delay a routine. Any other yielded value resumes it on the next frame.
    /// </summary>
    public class WaitForSeconds
    {
        public float time;

        public WaitForSeconds(float _time)
        {
            time = _time;
        }
    }

    //コルーチンを開始
    public static void start(IEnumerator enumrator)
    {
        // The routine takes its first step on the next Update, not now.
        Routine routine = new Routine(enumrator);
        routineList.Add(routine);
    }

    //MyCoroutineの停止
    public static void pause()
    {
        // Pausing freezes both stepping and wait countdowns.
        inPause = true;
    }

    //MyCoroutineの再開
    public static void resume()
    {
        inPause = false;
    }

    //MyCoroutineのリセット
    public static void reset()
    {
        foreach (Routine routine in routineList)
        {
            routine.routine.Reset();
        }
    }

    //MyCoroutineの完全停止
    public static void stop()
    {
        routineList.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        if (inPause)
        {
            return;
        }

        if (routineList.Count == 0)
        {
            return;
        }
            
        // The loop walks a copy, so a routine may start or stop routines: a new one takes its first
        // step on the next Update, and stopped ones take no further step.
        foreach (Routine routine in routineList.ToArray())
        {
            if (!routineList.Contains(routine))
            {
                continue;
            }
            // The frame that brings the wait to zero or below does not step the routine; it
            // continues on the following frame.
            if (routine.waitTime > 0)
            {
                routine.waitTime -= UnityEngine.Time.deltaTime;
            }
            else
            {
                if (!routine.routine.MoveNext())
                {
                    routine.finished = true;
                    continue;
                }

                // The exact type check means subclasses of WaitForSeconds act as a plain one-frame
                // yield.
                if (routine.routine.Current != null && routine.routine.Current.GetType() == typeof(WaitForSeconds))
                {
                    WaitForSeconds waitTime = routine.routine.Current as WaitForSeconds;
                    routine.waitTime = waitTime.time;
                }
            }
        }

        // Finished routines are removed after the loop.
        routineList.RemoveAll(r => r.finished);
    }
}

// Stand-in for the LeanTween package's per-frame update (LeanTween can't be had here): the host's
// frame step advances every tween once a frame, in the order they were made.
using System;

namespace UnityEngine
{
    public static partial class Host
    {
        static partial void StepTweens()
        {
            // A snapshot: tweens made or cancelled by a callback take effect from the next one.
            foreach (LTDescr d in LeanTween.tweens.ToArray())
            {
                if (d.done)
                    continue;
                if (!d.go)
                {
                    LeanTween.Drop(d);
                    continue;
                }
                if (d.paused)
                    continue;
                d.passed += Time.deltaTime;
                double t = d.passed - d.delay;
                if (t < -1e-5)
                    continue;
                try
                {
                    if (!d.started)
                    {
                        d.started = true;
                        d.start?.Invoke();
                    }
                    bool end = t >= d.time - 1e-5;
                    d.apply(d.Eased(end ? 1f : (float)(Math.Max(t, 0.0) / d.time)));
                    if (end)
                    {
                        LeanTween.Drop(d);
                        d.onComplete?.Invoke();
                    }
                }
                catch (Exception e)
                {
                    LeanTween.Drop(d);
                    Debug.LogException(e);
                }
            }
        }

        static partial void ResetTweens()
        {
            LeanTween.tweens.Clear();
            LeanTween.lastId = 0;
        }
    }
}

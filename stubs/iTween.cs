// Stand-in for iTween: PunchScale only. The scale swings by up to the amount around its own,
// fading out, and settles back to it exactly when the time is up.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 rest, amount;
    float time, elapsed;

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        if (tween.elapsed >= tween.time)
            tween.rest = target.transform.localScale;
        tween.amount = amount;
        tween.time = time;
        tween.elapsed = 0;
    }

    void Update()
    {
        if (elapsed >= time) return;
        elapsed = Math.Min(time, elapsed + Time.deltaTime);
        float t = elapsed / time;
        transform.localScale = rest + amount * ((float)Math.Sin(t * 4 * Math.PI) * (1 - t));
    }
}

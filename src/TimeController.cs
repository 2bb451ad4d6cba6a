/*
 * Per-frame countdown clamped to exactly 0, so states can test seconds == 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour
{
    public static float seconds;

    private void Update()
    {
        seconds -= Time.deltaTime;
        if (seconds <= 0f)
        {
            seconds = 0f;
        }
    }
}

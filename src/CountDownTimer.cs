/*
 * Counts the shared static time down each frame, stopping at zero, and shows it with one decimal
 * place.
 */
using UnityEngine.UI;
using UnityEngine;

public class CountDownTimer : MonoBehaviour
{
    [SerializeField] Text timeText = null;
    public static float time;

    void Update()
	{
		time -= Time.deltaTime;

		if(time < 0)
		{
			time = 0;
		}

		timeText.text = time.ToString("F1");    
	}
}

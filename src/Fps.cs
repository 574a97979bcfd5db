/*
 * Counts frames over half-second windows of real time and shows the resulting rate on the attached
 * UiText.
 */
using UnityEngine;

[RequireComponent(typeof(UiText))]
public class Fps : MonoBehaviour {
    float fpsMeasurePeriod = 0.5f;
    float fpsNextPeriod;
    int fpsAccumulator;
    int m_CurrentFps;
    UiText uText;

    void Start()
    {
        fpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
    }

    UiText GetText
    {
        get
        {
            if (!uText)
            {
                uText = GetComponent<UiText>();
            }
            return uText;
        }
    }

    void Update()
    {
        fpsAccumulator++;
        if (Time.realtimeSinceStartup > fpsNextPeriod)
        {
            // The rate is frames divided by window length, so 31 frames in 0.5 s gives 62 FPS.
            m_CurrentFps = (int)(fpsAccumulator / fpsMeasurePeriod);
            fpsAccumulator = 0;
            // Advancing by one period, rather than restarting from the current time, keeps the
            // windows evenly spaced.
            fpsNextPeriod += fpsMeasurePeriod;
            GetText.Text = string.Format("{0} FPS", m_CurrentFps);
        }
    }
}

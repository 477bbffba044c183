// Stand-in for CameraFade (a full-screen colour overlay on the camera): nothing is drawn; the
// overlay colour moves to the target over the given time.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    public Color m_CurrentScreenOverlayColor;
    Color m_colFrom;
    Color m_colTarget;
    float m_fTime;
    float m_fDuration;

    public void SetScreenOverlayColor(Color color)
    {
        m_CurrentScreenOverlayColor = color;
        m_fDuration = 0f;
    }

    public void StartFade(Color newScreenOverlayColor, float fadeDuration)
    {
        m_colFrom = m_CurrentScreenOverlayColor;
        m_colTarget = newScreenOverlayColor;
        m_fDuration = fadeDuration;
        m_fTime = 0f;
    }

    void Update()
    {
        if (m_fDuration <= 0f)
            return;
        m_fTime += Time.deltaTime;
        m_CurrentScreenOverlayColor = Color.Lerp(m_colFrom, m_colTarget, m_fTime / m_fDuration);
        if (m_fTime >= m_fDuration)
            m_fDuration = 0f;
    }
}

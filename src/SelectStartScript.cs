using UnityEngine;

/// <summary>
/// The select screen's intro on the first entry of a session: the camera moves from RightX, the
/// last page, back to the first page. Then SelectManagerScript takes over again.
/// </summary>
public class SelectStartScript : MonoBehaviour
{
	public float m_fMoveTime = 2f;
	
	private float m_fRightX;
	private float m_fTime;
	
	void SetRightX(float fRightX)
	{
		m_fRightX = fRightX;
	}
	
	void OnEnable()
	{
		m_fTime = 0f;
		
		Vector3 vPosition = transform.position;
		vPosition.x = m_fRightX;
		transform.position = vPosition;
	}
	
	void Update()
	{
		m_fTime += Time.deltaTime;
		float fRate = Mathf.Clamp01(m_fTime / m_fMoveTime);
		
		Vector3 vPosition = transform.position;
		vPosition.x = m_fRightX + (GameSetting.SCREEN_WIDTH / 2f - m_fRightX) * fRate;
		transform.position = vPosition;
		
		if(fRate >= 1f)
		{
			SelectManagerScript sScript = GetComponent("SelectManagerScript") as SelectManagerScript;
			sScript.enabled = true;
			SendMessage("OnStart");
			enabled = false;
		}
	}
}

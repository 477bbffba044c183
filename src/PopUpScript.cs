using UnityEngine;

/// <summary>
/// The select screen's message popup. The control object gets its input back when the popup is
/// turned off.
/// </summary>
public class PopUpScript : MonoBehaviour
{
	public enum eMessagePopUp
	{
		UnLock,
		Stage,
		LimitHellgate,
	}
	
	private GameObject m_objControl;
	
	public void SetControl(GameObject objControl)
	{
		m_objControl = objControl;
	}
	
	public void SetEnable(bool bEnable)
	{
		enabled = bEnable;
		GameManager.instance.SetView(gameObject, bEnable);
		
		if(!bEnable && m_objControl != null)
		{
			m_objControl.SendMessage("SetScript", true);
		}
	}
	
	/// <summary>
	/// Shows strText on the popup's Text child. LimitHellgate has its own text, naming the level that
	/// opens the hell gate.
	/// </summary>
	public void SetMessage(eMessagePopUp eMessage, string strText)
	{
		if(eMessage == eMessagePopUp.LimitHellgate)
		{
			strText = string.Format(Language.Get("popup_limithellgate"), SelectManagerScript.HELLGATE_MINLEVEL);
		}
		
		transform.FindChild("Text").GetComponent<TextMesh>().text = strText;
	}
}

using UnityEngine;

/// <summary>
/// Writes a text onto the TextMesh of its object.
/// </summary>
public class ExText : MonoBehaviour
{
	public void SetText(string strText)
	{
		GetComponent<TextMesh>().text = strText;
	}
}

using UnityEngine;

public class LogManager
{
	public static LogManager instance = new LogManager();
	
	/// <summary>
	/// An iPhone is jailbroken when Cydia is installed on it. That is logged.
	/// </summary>
	public bool IsJailbreak()
	{
		bool bJailbreak = System.IO.Directory.Exists("/Applications/Cydia.app");
		if(bJailbreak)
			Debug.Log("Jailbroken device");
		return bJailbreak;
	}
}

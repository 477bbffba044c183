using UnityEngine;

/// <summary>
/// An objective of a set's group (both 0-based). AddressStr is its text key in the string sheet.
/// The reward iGp or iExp sits on a group's first objective. Success is saved.
/// </summary>
public class ObjectiveData
{
	public int iSet;
	public int iGroup;
	public int iKind;
	public int iValue1;
	public string AddressStr;
	public int iGp;
	public int iExp;
	
	public ObjectiveData(int iSet, int iGroup, int iKind, int iValue1, string AddressStr, int iGp, int iExp)
	{
		this.iSet = iSet;
		this.iGroup = iGroup;
		this.iKind = iKind;
		this.iValue1 = iValue1;
		this.AddressStr = AddressStr;
		this.iGp = iGp;
		this.iExp = iExp;
	}
	
	public bool Success
	{
		get { return PlayerPrefs.GetInt(Key) == 1; }
		set { PlayerPrefs.SetInt(Key, value ? 1 : 0); }
	}
	
	/// <summary>
	/// The saved key, for example Objective_0_1_objective_buy_2.
	/// </summary>
	public string Key
	{
		get { return "Objective_" + iSet + "_" + iGroup + "_" + AddressStr; }
	}
}

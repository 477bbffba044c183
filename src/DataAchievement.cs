using UnityEngine;

/// <summary>
/// Progress of the achievements, saved for the achievements list.
/// </summary>
public class DataAchievement
{
	/// <summary>
	/// Saves the number of guns bought over all sets as the gun-collect progress.
	/// </summary>
	public void SetCurrentGunCollect()
	{
		int iCount = 0;
		for(int i = 0; i < GameData.SET_COUNT; i++)
		{
			iCount += GameManager.instance.GetGunPurchaseCount(i);
		}
		PlayerPrefs.SetInt("Achievement_GunCollect", iCount);
	}
}

using UnityEngine;

/// <summary>
/// The zombie manager of the game scene. Its result stays static, so the results screen reads it
/// after the scene change.
/// </summary>
public class ZombieManagerScript : MonoBehaviour
{
	public struct GameResult
	{
		public int iCountZombieKill;
	}
	
	/// <summary>
	/// Set by the game scene when a run ends.
	/// </summary>
	public static GameResult ResultGameData;
}

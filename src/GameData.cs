/// <summary>
/// The game's tables: levels, trophy scores, gun-collect steps, the guns of sets 1 to 5 (named as
/// the gun objects on each page) and the objectives of each set in GROUP_COUNT groups.
/// </summary>
public static class GameData
{
	/// <summary>
	/// Sets are 1 to 5 in GUN's iCategory but 0 to 4 in OBJECTIVE and in GetGunPurchaseCount, which
	/// adds 1 before comparing. Loops over sets run from 0 to SET_COUNT - 1.
	/// </summary>
	public const int SET_COUNT = 5;
	/// <summary>
	/// Each set has groups 0 to 3, each of two objectives. GetCurrentGroupNum stops at group 3 once
	/// groups 0 to 2 hold medals, and TotalObjective builds SET_COUNT times GROUP_COUNT lists.
	/// </summary>
	public const int GROUP_COUNT = 4;
	
	/// <summary>
	/// Scores must rise and iId must be index + 1. GetLevel takes the first level whose iScore is
	/// at least the exp, and LevelRate reads LEVEL[iId - 2] as the previous level. Exp 45000 gives
	/// level 3, counted from 30000, so the rate is (45000 - 30000) / 30000 = 0.5. Exp over 2000000
	/// stays at level 10 with the rate clamped to 1.
	/// </summary>
	public static readonly Level[] LEVEL =
	{
		new Level(1, 10000, "level_1"),
		new Level(2, 30000, "level_2"),
		new Level(3, 60000, "level_3"),
		new Level(4, 100000, "level_4"),
		new Level(5, 180000, "level_5"),
		new Level(6, 300000, "level_6"),
		new Level(7, 500000, "level_7"),
		new Level(8, 800000, "level_8"),
		new Level(9, 1200000, "level_9"),
		new Level(10, 2000000, "level_10"),
	};
	
	/// <summary>
	/// The score that earns each trophy, lowest first.
	/// </summary>
	public static readonly int[] TROPHY_SCORE = { 10000, 50000, 100000, 300000, 500000, 1000000 };
	
	/// <summary>
	/// The numbers of guns bought over all sets that the gun-collect achievement reports.
	/// </summary>
	public static readonly int[] GUN_COLLECT = { 4, 8, 12, 16, 20 };
	
	/// <summary>
	/// Each set lists four guns in the order EASY, NORMAL, BOSS, BOSS_ELITE, and that order
	/// matters. CompleteLevel opens a gun's stage once the gun before it in its set is cleared, so
	/// M1911 is always open and M60 opens when Clear_AK47 is saved as 1. Scenes places the guns 100
	/// apart in this order. GetSetBossClearCount counts only the BOSS and BOSS_ELITE guns, at most
	/// 2 a set. The names feed the Purchase_ and Clear_ keys and the gun object names, so renaming
	/// a gun changes the keys its progress is read from.
	/// </summary>
	public static readonly GunData[] GUN =
	{
		new GunData("M1911", 1, GameManager.eDifficulty.EASY),
		new GunData("MP5", 1, GameManager.eDifficulty.NORMAL),
		new GunData("AK47", 1, GameManager.eDifficulty.BOSS),
		new GunData("M60", 1, GameManager.eDifficulty.BOSS_ELITE),
		new GunData("Glock18", 2, GameManager.eDifficulty.EASY),
		new GunData("UMP45", 2, GameManager.eDifficulty.NORMAL),
		new GunData("M4A1", 2, GameManager.eDifficulty.BOSS),
		new GunData("M249", 2, GameManager.eDifficulty.BOSS_ELITE),
		new GunData("DesertEagle", 3, GameManager.eDifficulty.EASY),
		new GunData("P90", 3, GameManager.eDifficulty.NORMAL),
		new GunData("SCARH", 3, GameManager.eDifficulty.BOSS),
		new GunData("PKM", 3, GameManager.eDifficulty.BOSS_ELITE),
		new GunData("Magnum", 4, GameManager.eDifficulty.EASY),
		new GunData("Vector", 4, GameManager.eDifficulty.NORMAL),
		new GunData("G36C", 4, GameManager.eDifficulty.BOSS),
		new GunData("MG42", 4, GameManager.eDifficulty.BOSS_ELITE),
		new GunData("FiveSeven", 5, GameManager.eDifficulty.EASY),
		new GunData("MP7", 5, GameManager.eDifficulty.NORMAL),
		new GunData("HK416", 5, GameManager.eDifficulty.BOSS),
		new GunData("Minigun", 5, GameManager.eDifficulty.BOSS_ELITE),
	};
	
	/// <summary>
	/// Set, group, kind, iValue1, text key, Gp, Exp. Kind 1 kills zombies, 2 clears stages, 3 clears
	/// the set's boss, 4 kills zombies in one run, 7 buys guns of the set, 8 buys guns of all sets.
	/// </summary>
	public static readonly ObjectiveData[] OBJECTIVE =
	{
		new ObjectiveData(0, 0, 7, 1, "objective_buy_1", 500, 0),
		new ObjectiveData(0, 0, 1, 100, "objective_kill_100", 0, 0),
		new ObjectiveData(0, 1, 7, 2, "objective_buy_2", 0, 3000),
		new ObjectiveData(0, 1, 2, 1, "objective_clear_1", 0, 0),
		new ObjectiveData(0, 2, 7, 4, "objective_buy_4", 1500, 0),
		new ObjectiveData(0, 2, 3, 1, "objective_boss_1", 0, 0),
		new ObjectiveData(0, 3, 8, 4, "objective_total_4", 0, 10000),
		new ObjectiveData(0, 3, 4, 1000, "objective_run_1000", 0, 0),
		new ObjectiveData(1, 0, 7, 1, "objective_buy_1", 500, 0),
		new ObjectiveData(1, 0, 1, 100, "objective_kill_100", 0, 0),
		new ObjectiveData(1, 1, 7, 2, "objective_buy_2", 0, 3000),
		new ObjectiveData(1, 1, 2, 1, "objective_clear_1", 0, 0),
		new ObjectiveData(1, 2, 7, 4, "objective_buy_4", 1500, 0),
		new ObjectiveData(1, 2, 3, 1, "objective_boss_1", 0, 0),
		new ObjectiveData(1, 3, 8, 8, "objective_total_8", 0, 10000),
		new ObjectiveData(1, 3, 4, 1000, "objective_run_1000", 0, 0),
		new ObjectiveData(2, 0, 7, 1, "objective_buy_1", 500, 0),
		new ObjectiveData(2, 0, 1, 100, "objective_kill_100", 0, 0),
		new ObjectiveData(2, 1, 7, 2, "objective_buy_2", 0, 3000),
		new ObjectiveData(2, 1, 2, 1, "objective_clear_1", 0, 0),
		new ObjectiveData(2, 2, 7, 4, "objective_buy_4", 1500, 0),
		new ObjectiveData(2, 2, 3, 1, "objective_boss_1", 0, 0),
		new ObjectiveData(2, 3, 8, 12, "objective_total_12", 0, 10000),
		new ObjectiveData(2, 3, 4, 1000, "objective_run_1000", 0, 0),
		new ObjectiveData(3, 0, 7, 1, "objective_buy_1", 500, 0),
		new ObjectiveData(3, 0, 1, 100, "objective_kill_100", 0, 0),
		new ObjectiveData(3, 1, 7, 2, "objective_buy_2", 0, 3000),
		new ObjectiveData(3, 1, 2, 1, "objective_clear_1", 0, 0),
		new ObjectiveData(3, 2, 7, 4, "objective_buy_4", 1500, 0),
		new ObjectiveData(3, 2, 3, 1, "objective_boss_1", 0, 0),
		new ObjectiveData(3, 3, 8, 16, "objective_total_16", 0, 10000),
		new ObjectiveData(3, 3, 4, 1000, "objective_run_1000", 0, 0),
		new ObjectiveData(4, 0, 7, 1, "objective_buy_1", 500, 0),
		new ObjectiveData(4, 0, 1, 100, "objective_kill_100", 0, 0),
		new ObjectiveData(4, 1, 7, 2, "objective_buy_2", 0, 3000),
		new ObjectiveData(4, 1, 2, 1, "objective_clear_1", 0, 0),
		new ObjectiveData(4, 2, 7, 4, "objective_buy_4", 1500, 0),
		new ObjectiveData(4, 2, 3, 1, "objective_boss_1", 0, 0),
		new ObjectiveData(4, 3, 8, 20, "objective_total_20", 0, 10000),
		new ObjectiveData(4, 3, 4, 1000, "objective_run_1000", 0, 0),
	};
}

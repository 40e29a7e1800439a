// 教程数据

public enum TUR_KEY
{
	/// <summary>
	/// Only tutorial_changename is set, to 0; the rest count on from there and end with
	/// tutorial_over at 16.
	/// </summary>
	tutorial_changename = 0,
	tutorial_battle_test,
	tutorial_battle_team1,
	tutorial_battle_team2,
	tutorial_battle_team3,
	tutorial_chest_window,
	tutorial_lvupitem,
	tutorial_driver,
	tutorial_buytank,
	tutorial_rank,
	tutorial_rank2,
	tutorial_power,
	tutorial_equipupdate,
	tutorial_addlife,
	tutorial_questcomplete,
	tutorial_looklegion,
	tutorial_over,
};

public enum TUTORIAL_TYPE
{
	TUT_DEFAULT,
	TUT_WINDOW,
	TUT_CLICK,
}

public enum OperMod
{
	/// <summary>
	/// SingleHand is 0, so it is the default OperMod.
	/// </summary>
	SingleHand,
	DoubleHand,
}

/*
 * Task text for each level, in a Chinese table and an English table that both have 16 rows in
 * level order, matching the rows of GoldConfig and StarConfig.
 */
using UnityEngine;

/// <summary>
/// The outer index is the level and the inner array holds its lines; every row here has one
/// sentence. Row i of m_taskItemsConfigEN is the English form of row i of m_taskItemsConfigCN, so
/// the two tables must gain or lose rows together to keep the levels aligned.
/// </summary>
public static class TaskItemsConfig
{
	/// <summary>
	/// 中文的任务
	/// </summary>
	public static string[][] m_taskItemsConfigCN = new string[][]
	{
		//1-1
		new string[]{"移动到指定位置。"},
		//1-2
		new string[]{"任意位置挖0.5方泥土。"},
		//1-3
		new string[]{"移动到指定位置。"},
		//1-4
		new string[]{"移动到指定位置。"},
		//1-5
		new string[]{"装载0.5方泥土到静止卡车上。"},
		//1-6
		new string[]{"将0.5方泥土，装载至卡车内。"},
		//1-7
		new string[]{"移动到指定位置。"},
		//1-8
		new string[]{"移动到指定位置。"},
		//1-9
		new string[]{"将两个水池挖通。"},
		//1-10
		new string[]{"移动到指定位置。"},
		//1-11
		new string[]{"移动到指定位置。"},
		//1-12
		new string[]{"移动到指定位置。"},
		//1-13
		new string[]{"将水池内的漂浮物，全部打捞起来。"},
		//1-14
		new string[]{"找出隐藏的水源。"},
		//1-15
		new string[]{"移动到指定位置。"},
		//1-16
		new string[]{"将女孩的帽子摘落，注意别伤到她。"},
	};
	/// <summary>
	/// 英文的任务
	/// </summary>
	public static string[][] m_taskItemsConfigEN = new string[][]
	{
		//1-1
		new string[]{"Move to the marked place."},
		//1-2
		new string[]{"Dig 0.5 cubic metres of soil anywhere."},
		//1-3
		new string[]{"Move to the marked place."},
		//1-4
		new string[]{"Move to the marked place."},
		//1-5
		new string[]{"Load 0.5 cubic metres of soil onto the parked truck."},
		//1-6
		new string[]{"Load 0.5 cubic metres of soil into the truck."},
		//1-7
		new string[]{"Move to the marked place."},
		//1-8
		new string[]{"Move to the marked place."},
		//1-9
		new string[]{"Dig a channel between the two pools."},
		//1-10
		new string[]{"Move to the marked place."},
		//1-11
		new string[]{"Move to the marked place."},
		//1-12
		new string[]{"Move to the marked place."},
		//1-13
		new string[]{"Fish every floating thing out of the pool."},
		//1-14
		new string[]{"Find the hidden water source."},
		//1-15
		new string[]{"Move to the marked place."},
		//1-16
		new string[]{"Knock the girl's hat off without hurting her."},
	};
}

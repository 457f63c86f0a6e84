/*
 * Gold reward table and formula for the level at GameConfig.m_currentIndex: column 0 is a target
 * time in seconds, column 1 a multiplier and column 2 a base of 100.
 */
using UnityEngine;

public static class GoldConfig
{
	// 每个关卡的时间， 和 每颗星星含金币数
	public static float[,] m_starConfig = {
		//1-1
		{20f,0.2f,100f},
		//1-2
		{30f,0.4f,100f},
		//1-3
		{40f,0.8f,100f},
		//1-4
		{40f,0.8f,100f},
		//1-5
		{80f,1.1f,100f},
		//1-6
		{80f,1.2f,100f},
		//1-7
		{60f,1.0f,100f},
		//1-8
		{185f,1.6f,100f},
		//1-9
		{80f,1.1f,100f},
		//1-10
		{255f,1.8f,100f},
		//1-11
		{40f,0.8f,100f},
		//1-12
		{135f,1.5f,100f},
		//1-13
		{240f,1.7f,100f},
		//1-14
		{180f,1.2f,100f},
		//1-15
		{200f,1.9f,100f},
		//1-16
		{30f,0.8f,100f},
	};

	public static int GetGoldNum(float actualTime)
	{
		// Computes target ÷ actual × multiplier × 100 and truncates the result: index 7 finished
		// in 185 s gives 1 × 1.6 × 100 = 160, and in 92.5 s gives 320.
		return (int)(m_starConfig[GameConfig.m_currentIndex,0]/actualTime * m_starConfig[GameConfig.m_currentIndex,1] * m_starConfig[GameConfig.m_currentIndex,2]);
	}
}

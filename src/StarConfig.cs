/*
 * Star table with one row for each of the 16 levels. Column 0 holds the same times as GoldConfig's
 * column 0, and columns 1 to 4 hold the same four multipliers in every row.
 */
using UnityEngine;

public static class StarConfig
{

	public static float[,] m_starConfig = {
		// '#Time ,config[0]
		// '#M1 ,config[1]
		// '#M2 ,config[2]
		// '#M3 ,config[3]
		// '#VeryGood, config[4]
		{20f,1.8f,1.5f,1.2f,1.0f},
		{30f,1.8f,1.5f,1.2f,1.0f},
		{40f,1.8f,1.5f,1.2f,1.0f},
		{40f,1.8f,1.5f,1.2f,1.0f},
		{80f,1.8f,1.5f,1.2f,1.0f},
		{80f,1.8f,1.5f,1.2f,1.0f},
		{60f,1.8f,1.5f,1.2f,1.0f},
		{185f,1.8f,1.5f,1.2f,1.0f},
		{80f,1.8f,1.5f,1.2f,1.0f},
		{255f,1.8f,1.5f,1.2f,1.0f},
		{40f,1.8f,1.5f,1.2f,1.0f},
		{135f,1.8f,1.5f,1.2f,1.0f},
		{240f,1.8f,1.5f,1.2f,1.0f},
		{180f,1.8f,1.5f,1.2f,1.0f},
		{200f,1.8f,1.5f,1.2f,1.0f},
		{30f,1.8f,1.5f,1.2f,1.0f},
	};
}

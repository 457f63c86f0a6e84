/*
 * Holds the fixed table of price-to-gold offers that shop buttons read by index.
 */
using UnityEngine;

public class GoldPrice {
	public struct GoldStuct
	{
		public int nGold;    // 代表的金币数
		public float nPrice;    // 价格

		// 构造
		public GoldStuct( float price, int gold)
		{
			nGold = gold;
			nPrice = price;
		}
	}

	public static GoldStuct[] m_GoldPrice = new GoldStuct[] {
		new GoldStuct( 2f, 2000),       // 2元，得2000金币
		new GoldStuct( 6f, 6000),
		new GoldStuct( 12f, 12000),
		new GoldStuct( 20f, 22000),
		new GoldStuct( 25f, 27500),
		new GoldStuct( 30f, 39000)
	};
}

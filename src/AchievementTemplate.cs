/*
 * Plain data pair of an achievement id and progress value.
 */
using UnityEngine;

public class AchievementTemplate {
		public string id;
		public float progress;
}

using UnityEngine;

namespace CodeStage.AdvancedFPSCounter.Labels
{
	/// <summary>
	/// Specifies possible anchor positions for the label
	/// </summary>
	public enum LabelAnchor:byte
	{
		/// <summary>
		/// Screen corner or edge where the counter label sits.
		/// </summary>
		UpperLeft,
		UpperRight,
		LowerLeft,
		LowerRight,
		UpperCenter,
		LowerCenter
	}
}

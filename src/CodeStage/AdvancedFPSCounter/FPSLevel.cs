using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
	/// <summary>
	/// Specifies possible ranges of FPS measured by counter
	/// </summary>
	public enum FPSLevel : byte
	{
		/// <summary>
		/// FPS thresholds bands.
		/// </summary>
		Normal,
		Warning,
		Critical
	}
}

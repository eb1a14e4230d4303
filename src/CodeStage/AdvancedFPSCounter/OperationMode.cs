namespace CodeStage.AdvancedFPSCounter
{
	/// <summary>
	/// Specifies counter operation mode
	/// </summary>
	public enum OperationMode:byte
	{
		/// <summary>
		/// Counter mode: off, running hidden, or shown.
		/// </summary>
		Disabled,
		Background,
		Normal
	}
}

public partial class PositionMouseAction : OffsetAction
{
	public PositionMouseAction() : base(ExecuteAction.eActionType.ACTION_POSITIONMOUSE)
	{
	}

	public PositionMouseAction(string description) : this()
	{
		this.m_description = description;
	}

	/// <summary>
	/// Shows Position Mouse (10,20) once calibrated at 10,20.
	/// </summary>
	public override string ToString()
	{
		if (this.m_setup)
		{
			return string.Format("Position Mouse ({0},{1})", this.m_xpos, this.m_ypos);
		}
		return "Position Mouse (uncalibrated)";
	}

	/// <summary>
	/// Uses the inherited OffsetAction.UpdateAction, since this step adds nothing beyond the
	/// description, calibration flag and coordinates.
	/// </summary>
	public override ExecuteAction Copy()
	{
		PositionMouseAction positionMouseAction = new PositionMouseAction();
		positionMouseAction.UpdateAction(this);
		return positionMouseAction;
	}
}

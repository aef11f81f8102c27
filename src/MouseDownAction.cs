public partial class MouseDownAction : ExecuteAction
{
	public MouseDownAction() : base(ExecuteAction.eActionType.ACTION_MOUSEDOWN)
	{
	}

	/// <summary>
	/// Takes nothing from other, since this step holds no settings beyond its kind.
	/// </summary>
	public void UpdateAction(MouseDownAction other)
	{
	}

	public override string ToString()
	{
		return "Mouse Down";
	}

	public override ExecuteAction Copy()
	{
		return new MouseDownAction();
	}
}

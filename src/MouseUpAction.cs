public partial class MouseUpAction : ExecuteAction
{
	public MouseUpAction() : base(ExecuteAction.eActionType.ACTION_MOUSEUP)
	{
	}

	/// <summary>
	/// Takes nothing from other, since this step holds no settings beyond its kind.
	/// </summary>
	public void UpdateAction(MouseUpAction other)
	{
	}

	public override string ToString()
	{
		return "Mouse Up";
	}

	public override ExecuteAction Copy()
	{
		return new MouseUpAction();
	}
}

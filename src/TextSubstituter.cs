/*
 * Base for steps that carry text and an optional transform. It loads both from XML and produces
 * output in two stages: first it passes the text through systemOptions with the given item, then
 * it applies the transform to that result.
 */
using System.Collections.Generic;

public partial class TextSubstituter : ExecuteAction
{
	protected TextSubstituter(ExecuteAction.eActionType action) : base(action)
	{
	}

	/// <summary>
	/// Text is needed; an absent Transform means TRANSFORM_NONE.
	/// </summary>
	public override bool LoadElements(IDictionary<string, string> elements)
	{
		string transform;
		elements.TryGetValue("Transform", out transform);
		// A null from an absent Transform matches no name, so FromConfigurationString gives
		// TRANSFORM_NONE.
		this.m_transform = TransformString.FromConfigurationString(transform);
		return elements.TryGetValue("Text", out this.m_text);
	}

	public string GetText()
	{
		return this.m_text;
	}

	public TransformString.eTransformType GetTransformType()
	{
		return this.m_transform;
	}

	protected string m_text;

	protected TransformString.eTransformType m_transform;

	public string GetSubstitutedText(SystemOptions systemOptions, ActionItem ai)
	{
		string transformedText = systemOptions.GetTransformedText(ai, this.m_text);
		if (this.m_transform != TransformString.eTransformType.TRANSFORM_NONE)
		{
			return TransformString.Transform(this.m_transform, transformedText);
		}
		return transformedText;
	}
}

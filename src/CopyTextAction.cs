/*
 * Holds the settings of a copy-text action: text and transform in the TextSubstituter fields, plus
 * an optional copy target. The constructors, UpdateAction and Copy move the three fields by hand.
 * WriteXmlConfiguration and LoadElements carry them to and from named elements, and Target is
 * written only when it holds non-whitespace text.
 */
using System;
using System.Collections.Generic;

public class CopyTextAction : TextSubstituter
{
    /// <summary>
    /// Optional target name. Null or whitespace means none, and both ToString and the writer drop
    /// it in that case.
    /// </summary>
    string m_copyTarget;

    public CopyTextAction() : base( eActionType.ACTION_COPYTEXT )
    {
    }

    public CopyTextAction( string text, TransformString.eTransformType transform, string copyTarget ) : this()
    {
        m_text = text;
        m_transform = transform;
        m_copyTarget = copyTarget;
    }

    public void UpdateAction( CopyTextAction other )
    {
        m_text = other.m_text;
        m_transform = other.m_transform;
        m_copyTarget = other.m_copyTarget;
    }

    override public string ToString()
    {
        if( String.IsNullOrWhiteSpace( m_copyTarget ) )
        {
            return "Copy Text: \"" + m_text + "\"";
        }

        return "Copy Text: \"" + m_text + "\" to \"" + m_copyTarget + "\"";
    }

    /// <summary>
    /// Fields are copied one by one here rather than through UpdateAction, so a field added to the
    /// class must be added here as well.
    /// </summary>
    override public ExecuteAction Copy()
    {
        CopyTextAction action = new CopyTextAction();

        action.m_text = m_text;
        action.m_transform = m_transform;
        action.m_copyTarget = m_copyTarget;

        return action;
    }

    public string       GetTarget() { return m_copyTarget; }

    override public void WriteXmlConfiguration( System.Xml.XmlTextWriter w )
    {
        w.WriteElementString("Text", m_text);

        TransformString.eTransformType eTransform = GetTransformType();

        if(eTransform != TransformString.eTransformType.TRANSFORM_NONE)
        {
            w.WriteElementString("Transform", TransformString.ToConfigurationString(eTransform));
        }

        if( !String.IsNullOrWhiteSpace( m_copyTarget ) )
        {
            w.WriteElementString( "Target", m_copyTarget );
        }
    }

    override public bool LoadElements( IDictionary<string, string> elements )
    {
        // The result of TryGetValue is ignored, so Target is optional. When it is missing the
        // field becomes null, which ToString and the writer read as no target.
        elements.TryGetValue( "Target", out m_copyTarget );
        return base.LoadElements( elements );
    }
}

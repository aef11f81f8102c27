/*
 * Base for every macro step. It holds the step's kind and maps that kind to a display name, to the
 * XML name it is saved under, and from that name back to a kind. Subclasses add settings and
 * override WriteXmlConfiguration and LoadElements to save and restore them as child elements. They
 * use ReadNumber and ReadFlag to read numbers and flags, with a default for absent elements.
 * ToString and Copy are also virtual, for steps that carry settings.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class ExecuteAction
{
	/// <summary>
	/// The kind is set once here, and subclasses pass their own value through base(...).
	/// </summary>
	public ExecuteAction(ExecuteAction.eActionType action)
	{
		this.m_action = action;
	}

	/// <summary>
	/// Gives a generic name for each kind, and subclasses with settings override it to add them. A
	/// value outside the 23 cases, such as ACTION_COUNT, gives ** MISSING **.
	/// </summary>
	public override string ToString()
	{
		switch (this.m_action)
		{
		case ExecuteAction.eActionType.ACTION_POSITIONMOUSE:
			return "Position Mouse";
		case ExecuteAction.eActionType.ACTION_MOVEMOUSE:
			return "Move Mouse";
		case ExecuteAction.eActionType.ACTION_OFFSETMOUSE:
			return "Offset Mouse";
		case ExecuteAction.eActionType.ACTION_CLICKPOSITION:
			return "Click Position";
		case ExecuteAction.eActionType.ACTION_CLICK:
			return "Click Mouse";
		case ExecuteAction.eActionType.ACTION_DBLCLICK:
			return "Double Click Mouse";
		case ExecuteAction.eActionType.ACTION_MOUSEDOWN:
			return "Mouse Down";
		case ExecuteAction.eActionType.ACTION_MOUSEUP:
			return "Mouse Up";
		case ExecuteAction.eActionType.ACTION_SENDTEXT:
			return "Send Text";
		case ExecuteAction.eActionType.ACTION_SLEEP:
			return "Sleep";
		case ExecuteAction.eActionType.ACTION_LONGSLEEP:
			return "Long Sleep";
		case ExecuteAction.eActionType.ACTION_SENDKEY:
			return "Send Key";
		case ExecuteAction.eActionType.ACTION_COPYTEXT:
			return "Copy Text";
		case ExecuteAction.eActionType.ACTION_CALLEVENTS:
			return "Call Action";
		case ExecuteAction.eActionType.ACTION_REMATCH:
			return "Regular Expression Match";
		case ExecuteAction.eActionType.ACTION_SEENSTRING:
			return "Seen String";
		case ExecuteAction.eActionType.ACTION_EMPTYCLIPBOARD:
			return "Empty Clipboard";
		case ExecuteAction.eActionType.ACTION_STOP:
			return "Stop Processing";
		case ExecuteAction.eActionType.ACTION_POPUPTEXT:
			return "Popup Text";
		case ExecuteAction.eActionType.ACTION_COMMENT:
			return "Comment";
		case ExecuteAction.eActionType.ACTION_UDPMESSAGE:
			return "UDP Message";
		case ExecuteAction.eActionType.ACTION_RECORDPOSITION:
			return "Record Mouse Position";
		case ExecuteAction.eActionType.ACTION_MEGACLICK:
			return "Mega Click";
		}
		return "** MISSING **";
	}

	/// <summary>
	/// Two steps are equal when they have the same runtime type and kind. Settings such as delays
	/// or coordinates are not compared, so ClickAction(100) equals ClickAction(5).
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj == null || obj.GetType() != this.GetType())
		{
			return false;
		}
		ExecuteAction executeAction = (ExecuteAction)obj;
		return this.m_action == executeAction.m_action;
	}

	public ExecuteAction.eActionType GetActionType()
	{
		return this.m_action;
	}

	/// <summary>
	/// Gives the name a step is saved under, and ActionTypeFromString is its inverse: each of the
	/// 23 names maps back to the same kind. ACTION_COUNT or any other value gives an empty string.
	/// </summary>
	public string GetXmlAttribute()
	{
		switch (this.m_action)
		{
		case ExecuteAction.eActionType.ACTION_POSITIONMOUSE:
			return "PositionMouse";
		case ExecuteAction.eActionType.ACTION_MOVEMOUSE:
			return "MoveMouse";
		case ExecuteAction.eActionType.ACTION_OFFSETMOUSE:
			return "OffsetMouse";
		case ExecuteAction.eActionType.ACTION_CLICKPOSITION:
			return "ClickPosition";
		case ExecuteAction.eActionType.ACTION_CLICK:
			return "ClickMouse";
		case ExecuteAction.eActionType.ACTION_DBLCLICK:
			return "DoubleClickMouse";
		case ExecuteAction.eActionType.ACTION_MOUSEDOWN:
			return "MouseDown";
		case ExecuteAction.eActionType.ACTION_MOUSEUP:
			return "MouseUp";
		case ExecuteAction.eActionType.ACTION_SENDTEXT:
			return "SendText";
		case ExecuteAction.eActionType.ACTION_SLEEP:
			return "Sleep";
		case ExecuteAction.eActionType.ACTION_LONGSLEEP:
			return "LongSleep";
		case ExecuteAction.eActionType.ACTION_SENDKEY:
			return "SendKey";
		case ExecuteAction.eActionType.ACTION_COPYTEXT:
			return "CopyText";
		case ExecuteAction.eActionType.ACTION_CALLEVENTS:
			return "CallAction";
		case ExecuteAction.eActionType.ACTION_REMATCH:
			return "REMatch";
		case ExecuteAction.eActionType.ACTION_SEENSTRING:
			return "SeenString";
		case ExecuteAction.eActionType.ACTION_EMPTYCLIPBOARD:
			return "EmptyClipboard";
		case ExecuteAction.eActionType.ACTION_STOP:
			return "StopProcessing";
		case ExecuteAction.eActionType.ACTION_POPUPTEXT:
			return "PopUpText";
		case ExecuteAction.eActionType.ACTION_COMMENT:
			return "Comment";
		case ExecuteAction.eActionType.ACTION_UDPMESSAGE:
			return "UDPMessage";
		case ExecuteAction.eActionType.ACTION_RECORDPOSITION:
			return "RecordPosition";
		case ExecuteAction.eActionType.ACTION_MEGACLICK:
			return "MegaClick";
		}
		return "";
	}

	/// <summary>
	/// Matching is exact and case-sensitive, so clickmouse, a null string or any other unknown name
	/// falls through to ACTION_COUNT.
	/// </summary>
	public static ExecuteAction.eActionType ActionTypeFromString(string s)
	{
		if (s == "PositionMouse")
		{
			return ExecuteAction.eActionType.ACTION_POSITIONMOUSE;
		}
		if (s == "MoveMouse")
		{
			return ExecuteAction.eActionType.ACTION_MOVEMOUSE;
		}
		if (s == "OffsetMouse")
		{
			return ExecuteAction.eActionType.ACTION_OFFSETMOUSE;
		}
		if (s == "ClickPosition")
		{
			return ExecuteAction.eActionType.ACTION_CLICKPOSITION;
		}
		if (s == "ClickMouse")
		{
			return ExecuteAction.eActionType.ACTION_CLICK;
		}
		if (s == "DoubleClickMouse")
		{
			return ExecuteAction.eActionType.ACTION_DBLCLICK;
		}
		if (s == "MouseDown")
		{
			return ExecuteAction.eActionType.ACTION_MOUSEDOWN;
		}
		if (s == "MouseUp")
		{
			return ExecuteAction.eActionType.ACTION_MOUSEUP;
		}
		if (s == "SendText")
		{
			return ExecuteAction.eActionType.ACTION_SENDTEXT;
		}
		if (s == "Sleep")
		{
			return ExecuteAction.eActionType.ACTION_SLEEP;
		}
		if (s == "LongSleep")
		{
			return ExecuteAction.eActionType.ACTION_LONGSLEEP;
		}
		if (s == "SendKey")
		{
			return ExecuteAction.eActionType.ACTION_SENDKEY;
		}
		if (s == "CopyText")
		{
			return ExecuteAction.eActionType.ACTION_COPYTEXT;
		}
		if (s == "CallAction")
		{
			return ExecuteAction.eActionType.ACTION_CALLEVENTS;
		}
		if (s == "REMatch")
		{
			return ExecuteAction.eActionType.ACTION_REMATCH;
		}
		if (s == "SeenString")
		{
			return ExecuteAction.eActionType.ACTION_SEENSTRING;
		}
		if (s == "EmptyClipboard")
		{
			return ExecuteAction.eActionType.ACTION_EMPTYCLIPBOARD;
		}
		if (s == "StopProcessing")
		{
			return ExecuteAction.eActionType.ACTION_STOP;
		}
		if (s == "PopUpText")
		{
			return ExecuteAction.eActionType.ACTION_POPUPTEXT;
		}
		if (s == "Comment")
		{
			return ExecuteAction.eActionType.ACTION_COMMENT;
		}
		if (s == "UDPMessage")
		{
			return ExecuteAction.eActionType.ACTION_UDPMESSAGE;
		}
		if (s == "RecordPosition")
		{
			return ExecuteAction.eActionType.ACTION_RECORDPOSITION;
		}
		if (s == "MegaClick")
		{
			return ExecuteAction.eActionType.ACTION_MEGACLICK;
		}
		return ExecuteAction.eActionType.ACTION_COUNT;
	}

	/// <summary>
	/// Writes the step's settings as child elements, and the base has none to write.
	/// </summary>
	public virtual void WriteXmlConfiguration(XmlTextWriter w)
	{
	}

	/// <summary>
	/// The base accepts any elements and reports success. elements maps the name of each child
	/// element of a saved step to its text. Subclasses read back what WriteXmlConfiguration
	/// writes and return false when a value they need is missing or unreadable.
	/// </summary>
	public virtual bool LoadElements(IDictionary<string, string> elements)
	{
		return true;
	}

	/// <summary>
	/// Reads a decimal uint element. An absent element gives absentValue; text that is not such a
	/// number gives false.
	/// </summary>
	protected static bool ReadNumber(IDictionary<string, string> elements, string name, uint absentValue, out uint value)
	{
		string text;
		// value must be assigned before the short-circuit, because an absent element returns true
		// without touching it again. With absentValue 0, no element gives 0 and true, and "250"
		// gives 250 and true. "-5" gives false and leaves 0, since a failed TryParse writes 0
		// rather than absentValue.
		value = absentValue;
		return !elements.TryGetValue(name, out text) || uint.TryParse(text, out value);
	}

	/// <summary>
	/// Reads a flag written as "True" or "False". An absent element gives absentValue.
	/// </summary>
	protected static bool ReadFlag(IDictionary<string, string> elements, string name, bool absentValue, out bool value)
	{
		string text;
		// bool.TryParse ignores case, so true or TRUE also read as a set flag. Text such as yes
		// gives false, with the value set to false.
		value = absentValue;
		return !elements.TryGetValue(name, out text) || bool.TryParse(text, out value);
	}

	/// <summary>
	/// The base hands back this same instance rather than a new object. Concrete step classes such
	/// as ClickAction override it to build a new step with the same settings.
	/// </summary>
	public virtual ExecuteAction Copy()
	{
		return this;
	}

	/// <summary>
	/// Protected so subclasses can read the kind directly.
	/// </summary>
	protected ExecuteAction.eActionType m_action;

	/// <summary>
	/// Values 0 to 22 are the step kinds, and ACTION_COUNT, 23, is one past the last; it is also
	/// what ActionTypeFromString returns for an unknown name. The numbers are explicit, so
	/// reordering the lines changes no value.
	/// </summary>
	public enum eActionType
	{
		ACTION_COUNT = 23,
		ACTION_MEGACLICK = 22,
		ACTION_RECORDPOSITION = 21,
		ACTION_UDPMESSAGE = 20,
		ACTION_COMMENT = 19,
		ACTION_POPUPTEXT = 18,
		ACTION_STOP = 17,
		ACTION_EMPTYCLIPBOARD = 16,
		ACTION_SEENSTRING = 15,
		ACTION_REMATCH = 14,
		ACTION_CALLEVENTS = 13,
		ACTION_COPYTEXT = 12,
		ACTION_SENDKEY = 11,
		ACTION_LONGSLEEP = 10,
		ACTION_SLEEP = 9,
		ACTION_SENDTEXT = 8,
		ACTION_MOUSEUP = 7,
		ACTION_MOUSEDOWN = 6,
		ACTION_DBLCLICK = 5,
		ACTION_CLICK = 4,
		ACTION_CLICKPOSITION = 3,
		ACTION_OFFSETMOUSE = 2,
		ACTION_MOVEMOUSE = 1,
		ACTION_POSITIONMOUSE = 0
	}
}

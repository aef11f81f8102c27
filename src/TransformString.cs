/*
 * Names and applies a fixed set of text transforms: lower and upper case, capitalising the first
 * or every word, alternating letter case, and reversal. An instance only wraps one transform kind
 * for display and comparison. The static methods convert a kind to and from its saved name and
 * apply a kind to a string. Any kind outside the known cases displays as ERROR, saves as None and
 * leaves text unchanged.
 */
using System;
using System.Diagnostics;
using System.Text;

public class TransformString
{
	public TransformString(TransformString.eTransformType transformType)
	{
		this.m_transformType = transformType;
	}

	public TransformString(int transformType)
	{
		this.m_transformType = (TransformString.eTransformType)transformType;
		// Only checked in debug builds. The uint cast makes negatives fail too, since -1 becomes
		// 4294967295. A release build keeps an out-of-range value as given.
		Debug.Assert((uint)transformType < (uint)TransformString.eTransformType.TRANSFORM_COUNT);
	}

	public TransformString.eTransformType GetTransformType()
	{
		return this.m_transformType;
	}

	public override string ToString()
	{
		switch (this.m_transformType)
		{
		case TransformString.eTransformType.TRANSFORM_NONE:
			return "<none>";
		case TransformString.eTransformType.TRANSFORM_LOWERCASE:
			return "Lowercase";
		case TransformString.eTransformType.TRANSFORM_UPPERCASE:
			return "Uppercase";
		case TransformString.eTransformType.TRANSFORM_CAPITALISE_FIRST:
			return "Capitalise First Word";
		case TransformString.eTransformType.TRANSFORM_CAPITALISE_ALL:
			return "Capitalise All Words";
		case TransformString.eTransformType.TRANSFORM_CAMELCASE:
			return "Camelcase (CaMeLcAsE)";
		case TransformString.eTransformType.TRANSFORM_REVERSE:
			return "Reverse";
		default:
			return "ERROR";
		}
	}

	public override bool Equals(object obj)
	{
		if (obj == null || obj.GetType() != this.GetType())
		{
			return false;
		}
		TransformString transformString = (TransformString)obj;
		return this.m_transformType == transformString.m_transformType;
	}

	/// <summary>
	/// Each of the six named transforms maps back to itself through FromConfigurationString, and
	/// TRANSFORM_NONE and any unknown value both save as None.
	/// </summary>
	public static string ToConfigurationString(TransformString.eTransformType t)
	{
		switch (t)
		{
		case TransformString.eTransformType.TRANSFORM_LOWERCASE:
			return "Lowercase";
		case TransformString.eTransformType.TRANSFORM_UPPERCASE:
			return "Uppercase";
		case TransformString.eTransformType.TRANSFORM_CAPITALISE_FIRST:
			return "CapitaliseFirst";
		case TransformString.eTransformType.TRANSFORM_CAPITALISE_ALL:
			return "CapitaliseAll";
		case TransformString.eTransformType.TRANSFORM_CAMELCASE:
			return "Camelcase";
		case TransformString.eTransformType.TRANSFORM_REVERSE:
			return "Reverse";
		default:
			return "None";
		}
	}

	/// <summary>
	/// Matching is case-sensitive, and None, null or any unknown name gives TRANSFORM_NONE.
	/// </summary>
	public static TransformString.eTransformType FromConfigurationString(string t)
	{
		if (t == "Lowercase")
		{
			return TransformString.eTransformType.TRANSFORM_LOWERCASE;
		}
		if (t == "Uppercase")
		{
			return TransformString.eTransformType.TRANSFORM_UPPERCASE;
		}
		if (t == "CapitaliseFirst")
		{
			return TransformString.eTransformType.TRANSFORM_CAPITALISE_FIRST;
		}
		if (t == "CapitaliseAll")
		{
			return TransformString.eTransformType.TRANSFORM_CAPITALISE_ALL;
		}
		if (t == "Camelcase")
		{
			return TransformString.eTransformType.TRANSFORM_CAMELCASE;
		}
		if (t == "Reverse")
		{
			return TransformString.eTransformType.TRANSFORM_REVERSE;
		}
		return TransformString.eTransformType.TRANSFORM_NONE;
	}

	/// <summary>
	/// ToLower and ToUpper follow the current culture. A null input throws for the six transforms
	/// that read it, while TRANSFORM_NONE and unknown kinds return it as is.
	/// </summary>
	public static string Transform(TransformString.eTransformType transformType, string input)
	{
		switch (transformType)
		{
		case TransformString.eTransformType.TRANSFORM_LOWERCASE:
			return input.ToLower();
		case TransformString.eTransformType.TRANSFORM_UPPERCASE:
			return input.ToUpper();
		case TransformString.eTransformType.TRANSFORM_CAPITALISE_FIRST:
		case TransformString.eTransformType.TRANSFORM_CAPITALISE_ALL:
		{
			StringBuilder stringBuilder = new StringBuilder(input.Length);
			CharEnumerator enumerator = input.GetEnumerator();
			// atWordStart marks the start of a word, meaning text start or just after whitespace.
			// firstWord stays true until the first word is capitalised. "hELLO wORLD" gives "Hello world"
			// for First and "Hello World" for All.
			bool atWordStart = true;
			bool firstWord = true;
			// A word is any run of non-whitespace, so punctuation takes the capital slot. Under
			// First, "(hi there" stays "(hi there", since ToUpper leaves ( unchanged and firstWord
			// is spent.
			while (enumerator.MoveNext())
			{
				char c = enumerator.Current;
				if (char.IsWhiteSpace(c))
				{
					stringBuilder.Append(c);
					// Leading and repeated whitespace is copied as is, so "  abc" becomes "  Abc".
					atWordStart = true;
				}
				else
				{
					if (atWordStart && (firstWord || transformType == TransformString.eTransformType.TRANSFORM_CAPITALISE_ALL))
					{
						stringBuilder.Append(char.ToUpper(c));
						firstWord = false;
					}
					else
					{
						stringBuilder.Append(char.ToLower(c));
					}
					atWordStart = false;
				}
			}
			return stringBuilder.ToString();
		}
		case TransformString.eTransformType.TRANSFORM_CAMELCASE:
		{
			StringBuilder stringBuilder = new StringBuilder(input.Length);
			CharEnumerator enumerator = input.GetEnumerator();
			// Counts letters only, so digits, spaces and punctuation pass through without shifting
			// the alternation: "ab c1d" gives "Ab C1d".
			uint letterCount = 0u;
			while (enumerator.MoveNext())
			{
				char c = enumerator.Current;
				if (char.IsLetter(c))
				{
					uint parity = letterCount & 1u;
					letterCount += 1u;
					if (parity == 0u)
					{
						stringBuilder.Append(char.ToUpper(c));
					}
					else
					{
						stringBuilder.Append(char.ToLower(c));
					}
				}
				else
				{
					stringBuilder.Append(c);
				}
			}
			return stringBuilder.ToString();
		}
		case TransformString.eTransformType.TRANSFORM_REVERSE:
		{
			StringBuilder stringBuilder = new StringBuilder(input.Length);
			CharEnumerator enumerator = input.GetEnumerator();
			while (enumerator.MoveNext())
			{
				// Putting each character at the front builds the reversed text, so abc gives cba.
				stringBuilder.Insert(0, enumerator.Current);
			}
			return stringBuilder.ToString();
		}
		default:
			return input;
		}
	}

	private TransformString.eTransformType m_transformType;

	/// <summary>
	/// The explicit numbers are what the int constructor casts to, and TRANSFORM_COUNT is one past
	/// the last kind and bounds that constructor's check.
	/// </summary>
	public enum eTransformType
	{
		TRANSFORM_COUNT = 7,
		TRANSFORM_REVERSE = 6,
		TRANSFORM_CAMELCASE = 5,
		TRANSFORM_CAPITALISE_ALL = 4,
		TRANSFORM_CAPITALISE_FIRST = 3,
		TRANSFORM_UPPERCASE = 2,
		TRANSFORM_LOWERCASE = 1,
		TRANSFORM_NONE = 0
	}
}

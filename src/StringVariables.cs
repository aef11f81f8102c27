/// <summary>
/// Holds named text values that callers read with GetVariable, display with GetDescriptiveVariable
/// and, depending on the flags a subclass overrides, set, step forward or reset. The base defaults
/// report every flag as false except CanPreview, make Set, Increment and Reset do nothing, and
/// describe a value as its plain text. The subclasses take their text from a slot in a
/// caller-supplied array, from a random or cycling pick among an array's non-empty entries, the
/// clipboard, a stored match, a zero-padded counter, an action item's names, the size of a shared
/// list, or one fixed character. The counter and the cycling pick only change when a caller invokes
/// Increment, and Reset returns them to their starting value.
/// </summary>
abstract class StringVariable {
    string m_variable;

    public StringVariable(string variable) {
        this.m_variable = variable;
    }

    public string GetName() {
        return this.m_variable;
    }

    public virtual string GetDescriptiveVariable(ActionItem ai, bool brief) {
        return this.GetVariable(ai);
    }

    public abstract string GetVariable(ActionItem ai);

    public virtual bool IsSpecial() {
        return false;
    }

    public virtual bool IsFixed() {
        return false;
    }

    public virtual bool IsTemporary() {
        return false;
    }

    public virtual bool IsTransient() {
        return false;
    }

    public virtual bool IsDefault() {
        return false;
    }

    public virtual bool IsNumeric() {
        return false;
    }

    public virtual bool CanPreview() {
        return true;
    }

    public virtual bool CanSet() {
        return false;
    }

    public virtual void Set(string v) {
    }

    public virtual bool CanIncrement() {
        return false;
    }

    public virtual void Increment() {
    }

    public virtual void Reset() {
    }
}

class ArrayStringVariable : StringVariable {
    /// <summary>
    /// Keeps the caller's array itself, so Set writes into the same array that other holders of
    /// that reference read. The index is not range-checked, so reading or setting outside the array
    /// throws IndexOutOfRangeException.
    /// </summary>
    string[] m_variableArray;
    int m_index;
    bool m_fixed;

    public ArrayStringVariable(string variable, string[] variableArray, int index, bool @fixed) : base(variable) {
        this.m_variableArray = variableArray;
        this.m_index = index;
        this.m_fixed = @fixed;
    }

    public override string GetVariable(ActionItem a) {
        return this.m_variableArray[this.m_index];
    }

    public override string GetDescriptiveVariable(ActionItem ai, bool brief) {
        if (brief) {
            return this.m_variableArray[this.m_index];
        }
        // The label number is one-based: index 0 describes as "String1: text" when fixed, or
        // "Temp1: text" otherwise.
        if (this.m_fixed) {
            return "String" + (this.m_index + 1) + ": " + this.m_variableArray[this.m_index];
        }
        return "Temp" + (this.m_index + 1) + ": " + this.m_variableArray[this.m_index];
    }

    public override bool IsFixed() {
        return this.m_fixed;
    }

    /// <summary>
    /// Fixed and temporary come from the same flag, so each array variable is exactly one of the
    /// two.
    /// </summary>
    public override bool IsTemporary() {
        return !this.m_fixed;
    }

    public override bool CanSet() {
        return true;
    }

    public override void Set(string v) {
        this.m_variableArray[this.m_index] = v;
    }
}

class RandomStringVariable : StringVariable {
    readonly System.Random m_random;
    string[] m_variableArray;

    public RandomStringVariable(string variable, string[] variableArray) : base(variable) {
        this.m_random = new System.Random();
        this.m_variableArray = variableArray;
    }

    public override string GetVariable(ActionItem a) {
        // Random.Next() never returns a negative number, so the modulo below yields a valid
        // position from 0 to count - 1.
        int random = this.m_random.Next();
        int count = 0;
        // Null and empty entries are skipped, so the pick is made only among entries that hold
        // text.
        for (int i = 0; i < this.m_variableArray.Length; i++) {
            if (!System.String.IsNullOrEmpty(this.m_variableArray[i])) {
                count++;
            }
        }
        // An array with no usable entries returns an empty string, and returning here also avoids
        // a modulo by zero.
        if (count == 0) {
            return System.String.Empty;
        }
        // For example, with {"a", "", "b"} the count is 2, and a draw of 7 gives target 1, so the
        // second loop skips "" and returns "b".
        int target = random % count;
        int seen = 0;
        for (int i = 0; i < this.m_variableArray.Length; i++) {
            if (!System.String.IsNullOrEmpty(this.m_variableArray[i])) {
                if (target == seen) {
                    return this.m_variableArray[i];
                }
                seen++;
            }
        }
        return System.String.Empty;
    }

    public override bool IsSpecial() {
        return true;
    }

    public override bool IsTransient() {
        return true;
    }
}

class NextStringVariable : StringVariable {
    string[] m_variableArray;
    /// <summary>
    /// Counts Increment calls since construction or the last Reset, and selects which non-empty
    /// entry is returned.
    /// </summary>
    uint m_current;

    public NextStringVariable(string variable, string[] variableArray) : base(variable) {
        this.m_variableArray = variableArray;
        this.m_current = 0;
    }

    public override string GetVariable(ActionItem a) {
        uint count = 0;
        for (int i = 0; i < this.m_variableArray.Length; i++) {
            if (!System.String.IsNullOrEmpty(this.m_variableArray[i])) {
                count++;
            }
        }
        if (count == 0) {
            return System.String.Empty;
        }
        // The count is recomputed on every call, so filling or clearing entries changes the cycle
        // length. For example, with m_current 3 and two non-empty entries, the target is 1 and the
        // second non-empty entry is returned.
        uint target = this.m_current % count;
        uint seen = 0;
        for (int i = 0; i < this.m_variableArray.Length; i++) {
            if (!System.String.IsNullOrEmpty(this.m_variableArray[i])) {
                if (target == seen) {
                    return this.m_variableArray[i];
                }
                seen++;
            }
        }
        return System.String.Empty;
    }

    public override bool IsSpecial() {
        return true;
    }

    public override bool IsTransient() {
        return true;
    }

    public override bool CanIncrement() {
        return true;
    }

    public override void Increment() {
        this.m_current += 1;
    }

    public override void Reset() {
        this.m_current = 0;
    }
}

partial class ClipboardStringVariable : StringVariable {
    public ClipboardStringVariable(string variable) : base(variable) {
    }

    /// <summary>
    /// The clipboard's text, or an empty string when it holds none. The clipboard needs an STA
    /// thread, as the run screen's action thread is.
    /// </summary>
    public override string GetVariable(ActionItem ai) {
        return System.Windows.Forms.Clipboard.GetText();
    }

    public override bool CanSet() {
        return true;
    }

    public override void Set(string v) {
        // Null or empty text clears the clipboard, because Clipboard.SetText rejects null or empty
        // strings.
        if (System.String.IsNullOrEmpty(v)) {
            System.Windows.Forms.Clipboard.Clear();
        } else {
            System.Windows.Forms.Clipboard.SetText(v);
        }
    }

    public override bool IsSpecial() {
        return true;
    }

    public override bool IsDefault() {
        return true;
    }

    public override bool CanPreview() {
        return false;
    }
}

class MatchStringVariable : StringVariable {
    /// <summary>
    /// Stays null until SetMatch is called, so GetVariable can return null.
    /// </summary>
    string m_match;

    public MatchStringVariable(string variable) : base(variable) {
    }

    public override string GetVariable(ActionItem a) {
        return this.m_match;
    }

    public override string GetDescriptiveVariable(ActionItem ai, bool brief) {
        string match;
        if (System.String.IsNullOrWhiteSpace(this.m_match)) {
            match = "<none>";
        } else {
            match = this.m_match;
            match = match.Replace('\t', ' ');
            match = match.Replace('\n', ' ');
            match = match.Replace('\r', ' ');
        }
        if (brief) {
            return match;
        }
        return "Match: '" + match + "'";
    }

    public override bool IsSpecial() {
        return true;
    }

    public override bool CanPreview() {
        return false;
    }

    public void SetMatch(string v) {
        this.m_match = v;
    }
}

class DigitStringVariable : StringVariable {
    uint m_digits;
    uint m_current;

    public DigitStringVariable(string variable, uint digits) : base(variable) {
        this.m_digits = digits;
        // The counter starts at 1, and Reset also returns it to 1 rather than 0.
        this.m_current = 1;
    }

    public override string GetVariable(ActionItem a) {
        // The "D" format pads with leading zeros to at least m_digits digits but never truncates.
        // For example, with 3 digits, 7 gives "007" and 1234 stays "1234".
        return this.m_current.ToString("D" + this.m_digits);
    }

    public override string GetDescriptiveVariable(ActionItem ai, bool brief) {
        if (brief) {
            return this.m_current.ToString("D" + this.m_digits);
        }
        // For example, with 3 digits and a current value of 7, this gives "Counter (3): 007".
        return "Counter (" + this.m_digits + "): " + this.m_current.ToString("D" + this.m_digits);
    }

    public override bool IsSpecial() {
        return true;
    }

    public override bool IsTransient() {
        return true;
    }

    public override bool IsNumeric() {
        return true;
    }

    public override bool CanIncrement() {
        return true;
    }

    public override void Increment() {
        this.m_current += 1;
    }

    public override void Reset() {
        this.m_current = 1;
    }
}

class ActionStringVariable : StringVariable {
    bool m_actionName;

    public ActionStringVariable(string variable, bool actionName) : base(variable) {
        this.m_actionName = actionName;
    }

    public override string GetVariable(ActionItem ai) {
        // Without an action item there is no name to give, so the result is an empty string.
        if (ai == null) {
            return System.String.Empty;
        }
        // When m_actionName is true, the action's Name is always used. Otherwise ButtonName is
        // preferred, falling back to Name when ButtonName is null or blank.
        if (!this.m_actionName && !System.String.IsNullOrWhiteSpace(ai.ButtonName)) {
            return ai.ButtonName;
        }
        return ai.Name;
    }

    public override bool IsDefault() {
        return true;
    }

    public override bool IsSpecial() {
        return true;
    }

    public override bool IsTransient() {
        return true;
    }
}

class SeenCountStringVariable : StringVariable {
    /// <summary>
    /// Holds a reference to the list rather than a snapshot, so each read reports the list's Count
    /// at that moment, including items added elsewhere.
    /// </summary>
    System.Collections.ArrayList m_seenList;

    public SeenCountStringVariable(string variable, System.Collections.ArrayList seenList) : base(variable) {
        this.m_seenList = seenList;
    }

    public override string GetVariable(ActionItem a) {
        return this.m_seenList.Count.ToString();
    }

    public override string GetDescriptiveVariable(ActionItem ai, bool brief) {
        if (brief) {
            // The brief form shows an empty count as blank, while GetVariable and the full
            // description still show "0".
            if (this.m_seenList.Count == 0) {
                return System.String.Empty;
            }
            return this.m_seenList.Count.ToString();
        }
        return "Seen: " + this.m_seenList.Count;
    }

    public override bool IsSpecial() {
        return true;
    }

    public override bool IsTransient() {
        return true;
    }

    public override bool IsNumeric() {
        return true;
    }
}

class ReplaceCharacterVariable : StringVariable {
    char m_value;

    public ReplaceCharacterVariable(string variable, char value) : base(variable) {
        this.m_value = value;
    }

    public override string GetVariable(ActionItem a) {
        // Concatenating with an empty string turns the single character into a one-character
        // string.
        return "" + this.m_value;
    }

    public override string GetDescriptiveVariable(ActionItem ai, bool brief) {
        if (brief) {
            return this.GetVariable(ai);
        }
        // The hex shows the character's UTF-16 code unit; "X2" pads to at least two digits, so a
        // space prints as 0x20 and higher code units print four digits.
        return "Character: '" + this.GetVariable(ai) + "' (0x" + ((ushort)this.m_value).ToString("X2") + ")";
    }

    public override bool IsNumeric() {
        // Counts as numeric only when the character is a space, whose code is 32.
        return this.m_value == 32;
    }
}

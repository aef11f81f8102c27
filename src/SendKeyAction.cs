/*
 * Describes one key press to send: a key from the eSendKey set, a delay number, and whether Shift
 * and Ctrl are held. Three static tables convert keys to configuration names, names back to keys,
 * and keys to display labels. The writer stores the key under its configuration name and the
 * loader maps it back, so those two tables must list the same keys with the same spellings.
 * UpdateAction is where all four fields are copied, and Copy reuses it.
 */
using System.Collections.Generic;

/// <summary>
/// Derives from ExecuteAction and passes ACTION_SENDKEY to it from the parameterless constructor.
/// </summary>
public class SendKeyAction : ExecuteAction
{
    /// <summary>
    /// The numbers match the Windows virtual-key codes of the same names. A member without an
    /// explicit value takes the previous value plus one, so each run below depends on its first
    /// member's number and on the order of the lines after it.
    /// </summary>
    public enum eSendKey : int
    {
        /// <summary>
        /// SK_NONE is the value KeyFromKeyName returns for an unknown name. It is also the starting
        /// value of m_key, since a field of this enum starts at 0.
        /// </summary>
        SK_NONE = 0,

        /// <summary>
        /// SK_FIRST shares 0 with SK_NONE, so the two are one value. A switch may name only one of
        /// them, and neither name table has a case for 0.
        /// </summary>
        SK_FIRST = 0,

        /// <summary>
        /// These values are not in numeric order (0xd comes before 0x8). Each has its own explicit
        /// number, so the order of these lines does not change their values.
        /// </summary>
        SK_RETURN = 0xd,
        SK_BACK = 0x8,
        SK_TAB = 0x9,
        SK_ESCAPE = 0x1b,
        SK_PRIOR = 0x21,
        SK_NEXT  = 0x22,
        SK_END   = 0x23,
        SK_HOME  = 0x24,
        SK_LEFT  = 0x25,
        SK_UP    = 0x26,
        SK_RIGHT = 0x27,
        SK_DOWN  = 0x28,
        SK_INSERT = 0x2d,
        SK_DELETE = 0x2e,

        /// <summary>
        /// Digits run from 0x30 upward: SK_1 is 0x31 and SK_9 is 0x39. Inserting a member inside
        /// this run would shift every later digit.
        /// </summary>
        SK_0 = 0x30,
        SK_1,
        SK_2,
        SK_3,
        SK_4,
        SK_5,
        SK_6,
        SK_7,
        SK_8,
        SK_9,

        /// <summary>
        /// Letters run from 0x41 at one step per line, so SK_B is 0x42 and SK_Z is 0x5A.
        /// </summary>
        SK_A = 0x41,
        SK_B,
        SK_C,
        SK_D,
        SK_E,
        SK_F,
        SK_G,
        SK_H,
        SK_I,
        SK_J,
        SK_K,
        SK_L,
        SK_M,
        SK_N,
        SK_O,
        SK_P,
        SK_Q,
        SK_R,
        SK_S,
        SK_T,
        SK_U,
        SK_V,
        SK_W,
        SK_X,
        SK_Y,
        /// <summary>
        /// SK_Z is 0x5A. The next explicit value, 0x70, restarts the count for the function keys.
        /// </summary>
        SK_Z,

        /// <summary>
        /// Function keys run from 0x70: SK_F12 is 0x7B and SK_F24 is 0x87.
        /// </summary>
        SK_F1 = 0x70,
        SK_F2,
        SK_F3,
        SK_F4,
        SK_F5,
        SK_F6,
        SK_F7,
        SK_F8,
        SK_F9,
        SK_F10,
        SK_F11,
        SK_F12,
        SK_F13,
        SK_F14,
        SK_F15,
        SK_F16,
        SK_F17,
        SK_F18,
        SK_F19,
        SK_F20,
        SK_F21,
        SK_F22,
        SK_F23,
        /// <summary>
        /// SK_F24 ends at 0x87, and nothing from 0x88 to 0xa5 is a member.
        /// </summary>
        SK_F24,

        /// <summary>
        /// A single run from 0xa6 covers the browser, volume, media and launch keys with no further
        /// explicit value. The blank lines between groups do not reset the count: SK_BROWSER_HOME
        /// is 0xac, SK_VOLUME_MUTE 0xad, SK_MEDIA_NEXT_TRACK 0xb0, SK_LAUNCH_MAIL 0xb4 and
        /// SK_LAUNCH_APP2 0xb7.
        /// </summary>
        SK_BROWSER_BACK = 0xa6,
        SK_BROWSER_FORWARD,
        SK_BROWSER_REFRESH,
        SK_BROWSER_STOP,
        SK_BROWSER_SEARCH,
        SK_BROWSER_FAVORITES,
        /// <summary>
        /// SK_BROWSER_HOME is 0xac, and the volume keys continue from 0xad.
        /// </summary>
        SK_BROWSER_HOME,

        SK_VOLUME_MUTE,
        SK_VOLUME_DOWN,
        SK_VOLUME_UP,
        SK_MEDIA_NEXT_TRACK,
        SK_MEDIA_PREV_TRACK ,
        SK_MEDIA_STOP,
        /// <summary>
        /// SK_MEDIA_PLAY_PAUSE is 0xb3, and the launch keys follow from 0xb4.
        /// </summary>
        SK_MEDIA_PLAY_PAUSE,

        SK_LAUNCH_MAIL,
        SK_LAUNCH_MEDIA_SELECT,
        SK_LAUNCH_APP1,
        SK_LAUNCH_APP2,

        /// <summary>
        /// SK_LAST equals SK_LAUNCH_APP2, 0xb7. The range from SK_FIRST to SK_LAST has gaps that
        /// are not members, such as 0x1 or 0x3a, and both name tables return an empty string for
        /// them.
        /// </summary>
        SK_LAST = SK_LAUNCH_APP2,
    }

    /// <summary>
    /// The key to send. It stays 0 (SK_NONE) until a constructor, UpdateAction or LoadElements sets
    /// it.
    /// </summary>
    eSendKey m_key;
    /// <summary>
    /// Shown in ToString and stored as the Delay element. This class only stores the value and
    /// hands it out, and gives it no unit.
    /// </summary>
    uint m_delay;
    /// <summary>
    /// Modifier flags. The writer emits HoldShift or HoldControl only when the flag is true.
    /// </summary>
    bool m_holdShift;
    bool m_holdControl;

    /// <summary>
    /// Leaves all four fields at their defaults (SK_NONE, 0, false, false). Copy starts from this
    /// form.
    /// </summary>
    public SendKeyAction() : base( eActionType.ACTION_SENDKEY )
    {
    }

    /// <summary>
    /// Chains to the parameterless constructor, so the action type is set before the fields are
    /// filled.
    /// </summary>
    public SendKeyAction( eSendKey key, uint delay, bool holdShift, bool holdControl ) : this()
    {
        m_key = key;
        m_delay = delay;
        m_holdShift = holdShift;
        m_holdControl = holdControl;
    }

    /// <summary>
    /// Copies every field of other into this action. Copy relies on it, so a field added here is
    /// copied by Copy too.
    /// </summary>
    public void UpdateAction( SendKeyAction other )
    {
        m_key = other.m_key;
        m_delay = other.m_delay;
        m_holdShift = other.m_holdShift;
        m_holdControl = other.m_holdControl;
    }

    /// <summary>
    /// Returns the configuration name written to the Key element, and each name is the enum
    /// member's own identifier. Any value without a case, including SK_NONE, falls through to the
    /// empty string.
    /// </summary>
    static public string KeyNameFromKey(eSendKey key)
    {
        // The switch covers the enum's values one by one. A member added to the enum without a
        // case here gets an empty name and is saved as an empty Key element.
        switch(key)
        {
            // Each case needs a test with the same spelling in KeyFromKeyName, or a saved key
            // loads back as SK_NONE.
            case eSendKey.SK_RETURN:                        { return "SK_RETURN"; }
            case eSendKey.SK_BACK:                        { return "SK_BACK"; }
            case eSendKey.SK_TAB:                        { return "SK_TAB"; }
            case eSendKey.SK_ESCAPE:                        { return "SK_ESCAPE"; }
            case eSendKey.SK_PRIOR:                        { return "SK_PRIOR"; }
            case eSendKey.SK_NEXT:                        { return "SK_NEXT"; }
            case eSendKey.SK_END:                        { return "SK_END"; }
            case eSendKey.SK_HOME:                        { return "SK_HOME"; }
            case eSendKey.SK_LEFT:                        { return "SK_LEFT"; }
            case eSendKey.SK_UP:                        { return "SK_UP"; }
            case eSendKey.SK_RIGHT:                        { return "SK_RIGHT"; }
            case eSendKey.SK_DOWN:                        { return "SK_DOWN"; }
            case eSendKey.SK_INSERT:                        { return "SK_INSERT"; }
            case eSendKey.SK_DELETE:                        { return "SK_DELETE"; }
            // Example: SK_0 (0x30) returns "SK_0", and KeyFromKeyName("SK_0") gives 0x30 back.
            case eSendKey.SK_0:                        { return "SK_0"; }
            case eSendKey.SK_1:                        { return "SK_1"; }
            case eSendKey.SK_2:                        { return "SK_2"; }
            case eSendKey.SK_3:                        { return "SK_3"; }
            case eSendKey.SK_4:                        { return "SK_4"; }
            case eSendKey.SK_5:                        { return "SK_5"; }
            case eSendKey.SK_6:                        { return "SK_6"; }
            case eSendKey.SK_7:                        { return "SK_7"; }
            case eSendKey.SK_8:                        { return "SK_8"; }
            case eSendKey.SK_9:                        { return "SK_9"; }
            case eSendKey.SK_A:                        { return "SK_A"; }
            case eSendKey.SK_B:                        { return "SK_B"; }
            case eSendKey.SK_C:                        { return "SK_C"; }
            case eSendKey.SK_D:                        { return "SK_D"; }
            case eSendKey.SK_E:                        { return "SK_E"; }
            case eSendKey.SK_F:                        { return "SK_F"; }
            case eSendKey.SK_G:                        { return "SK_G"; }
            case eSendKey.SK_H:                        { return "SK_H"; }
            case eSendKey.SK_I:                        { return "SK_I"; }
            case eSendKey.SK_J:                        { return "SK_J"; }
            case eSendKey.SK_K:                        { return "SK_K"; }
            case eSendKey.SK_L:                        { return "SK_L"; }
            case eSendKey.SK_M:                        { return "SK_M"; }
            case eSendKey.SK_N:                        { return "SK_N"; }
            case eSendKey.SK_O:                        { return "SK_O"; }
            case eSendKey.SK_P:                        { return "SK_P"; }
            case eSendKey.SK_Q:                        { return "SK_Q"; }
            case eSendKey.SK_R:                        { return "SK_R"; }
            case eSendKey.SK_S:                        { return "SK_S"; }
            case eSendKey.SK_T:                        { return "SK_T"; }
            case eSendKey.SK_U:                        { return "SK_U"; }
            case eSendKey.SK_V:                        { return "SK_V"; }
            case eSendKey.SK_W:                        { return "SK_W"; }
            case eSendKey.SK_X:                        { return "SK_X"; }
            case eSendKey.SK_Y:                        { return "SK_Y"; }
            case eSendKey.SK_Z:                        { return "SK_Z"; }
            case eSendKey.SK_F1:                        { return "SK_F1"; }
            case eSendKey.SK_F2:                        { return "SK_F2"; }
            case eSendKey.SK_F3:                        { return "SK_F3"; }
            case eSendKey.SK_F4:                        { return "SK_F4"; }
            case eSendKey.SK_F5:                        { return "SK_F5"; }
            case eSendKey.SK_F6:                        { return "SK_F6"; }
            case eSendKey.SK_F7:                        { return "SK_F7"; }
            case eSendKey.SK_F8:                        { return "SK_F8"; }
            case eSendKey.SK_F9:                        { return "SK_F9"; }
            case eSendKey.SK_F10:                        { return "SK_F10"; }
            case eSendKey.SK_F11:                        { return "SK_F11"; }
            case eSendKey.SK_F12:                        { return "SK_F12"; }
            case eSendKey.SK_F13:                        { return "SK_F13"; }
            case eSendKey.SK_F14:                        { return "SK_F14"; }
            case eSendKey.SK_F15:                        { return "SK_F15"; }
            case eSendKey.SK_F16:                        { return "SK_F16"; }
            case eSendKey.SK_F17:                        { return "SK_F17"; }
            case eSendKey.SK_F18:                        { return "SK_F18"; }
            case eSendKey.SK_F19:                        { return "SK_F19"; }
            case eSendKey.SK_F20:                        { return "SK_F20"; }
            case eSendKey.SK_F21:                        { return "SK_F21"; }
            case eSendKey.SK_F22:                        { return "SK_F22"; }
            case eSendKey.SK_F23:                        { return "SK_F23"; }
            case eSendKey.SK_F24:                        { return "SK_F24"; }
            // Browser keys start at 0xa6. The cases are listed in numeric order, but the switch
            // does not depend on that order.
            case eSendKey.SK_BROWSER_BACK:                        { return "SK_BROWSER_BACK"; }
            case eSendKey.SK_BROWSER_FORWARD:                        { return "SK_BROWSER_FORWARD"; }
            case eSendKey.SK_BROWSER_REFRESH:                        { return "SK_BROWSER_REFRESH"; }
            case eSendKey.SK_BROWSER_STOP:                        { return "SK_BROWSER_STOP"; }
            case eSendKey.SK_BROWSER_SEARCH:                        { return "SK_BROWSER_SEARCH"; }
            case eSendKey.SK_BROWSER_FAVORITES:                        { return "SK_BROWSER_FAVORITES"; }
            case eSendKey.SK_BROWSER_HOME:                        { return "SK_BROWSER_HOME"; }
            case eSendKey.SK_VOLUME_MUTE:                        { return "SK_VOLUME_MUTE"; }
            case eSendKey.SK_VOLUME_DOWN:                        { return "SK_VOLUME_DOWN"; }
            case eSendKey.SK_VOLUME_UP:                        { return "SK_VOLUME_UP"; }
            case eSendKey.SK_MEDIA_NEXT_TRACK:                        { return "SK_MEDIA_NEXT_TRACK"; }
            // The space before the colon does not matter. The returned string has no space and
            // matches the test in KeyFromKeyName.
            case eSendKey.SK_MEDIA_PREV_TRACK :                        { return "SK_MEDIA_PREV_TRACK"; }
            case eSendKey.SK_MEDIA_STOP:                        { return "SK_MEDIA_STOP"; }
            case eSendKey.SK_MEDIA_PLAY_PAUSE:                        { return "SK_MEDIA_PLAY_PAUSE"; }
            case eSendKey.SK_LAUNCH_MAIL:                        { return "SK_LAUNCH_MAIL"; }
            case eSendKey.SK_LAUNCH_MEDIA_SELECT:                        { return "SK_LAUNCH_MEDIA_SELECT"; }
            case eSendKey.SK_LAUNCH_APP1:                        { return "SK_LAUNCH_APP1"; }
            // SK_LAUNCH_APP2 is SK_LAST, the highest named value.
            case eSendKey.SK_LAUNCH_APP2:                        { return "SK_LAUNCH_APP2"; }
            
        }

        // Reached for SK_NONE and for any number that is not a member. The writer then stores an
        // empty Key element.
        return "";
    }
    /// <summary>
    /// Returns the label that ToString shows. Unlike the KeyNameFromKey strings, nothing in this
    /// class reads these back, so they can change without affecting saved configurations.
    /// </summary>
    static public string FriendlyKeyNameFromKey(eSendKey key)
    {
        switch(key)
        {
            // These cases must stay in step with those in KeyNameFromKey; a key listed there but
            // not here shows an empty label.
            case eSendKey.SK_RETURN:                        { return "Return Key"; }
            case eSendKey.SK_BACK:                        { return "Backspace"; }
            case eSendKey.SK_TAB:                        { return "Tab"; }
            case eSendKey.SK_ESCAPE:                        { return "Escape"; }
            // SK_PRIOR and SK_NEXT show as Page Up and Page Down.
            case eSendKey.SK_PRIOR:                        { return "Page Up"; }
            case eSendKey.SK_NEXT:                        { return "Page Down"; }
            case eSendKey.SK_END:                        { return "End"; }
            case eSendKey.SK_HOME:                        { return "Home"; }
            case eSendKey.SK_LEFT:                        { return "Left Arrow"; }
            case eSendKey.SK_UP:                        { return "Up Arrow"; }
            case eSendKey.SK_RIGHT:                        { return "Right Arrow"; }
            case eSendKey.SK_DOWN:                        { return "Down Arrow"; }
            case eSendKey.SK_INSERT:                        { return "Insert"; }
            case eSendKey.SK_DELETE:                        { return "Delete"; }
            // Digit and letter keys have " Key" appended, so SK_A shows as "A Key", while function
            // keys show bare, as "F1".
            case eSendKey.SK_0:                        { return "0 Key"; }
            case eSendKey.SK_1:                        { return "1 Key"; }
            case eSendKey.SK_2:                        { return "2 Key"; }
            case eSendKey.SK_3:                        { return "3 Key"; }
            case eSendKey.SK_4:                        { return "4 Key"; }
            case eSendKey.SK_5:                        { return "5 Key"; }
            case eSendKey.SK_6:                        { return "6 Key"; }
            case eSendKey.SK_7:                        { return "7 Key"; }
            case eSendKey.SK_8:                        { return "8 Key"; }
            case eSendKey.SK_9:                        { return "9 Key"; }
            case eSendKey.SK_A:                        { return "A Key"; }
            case eSendKey.SK_B:                        { return "B Key"; }
            case eSendKey.SK_C:                        { return "C Key"; }
            case eSendKey.SK_D:                        { return "D Key"; }
            case eSendKey.SK_E:                        { return "E Key"; }
            case eSendKey.SK_F:                        { return "F Key"; }
            case eSendKey.SK_G:                        { return "G Key"; }
            case eSendKey.SK_H:                        { return "H Key"; }
            case eSendKey.SK_I:                        { return "I Key"; }
            case eSendKey.SK_J:                        { return "J Key"; }
            case eSendKey.SK_K:                        { return "K Key"; }
            case eSendKey.SK_L:                        { return "L Key"; }
            case eSendKey.SK_M:                        { return "M Key"; }
            case eSendKey.SK_N:                        { return "N Key"; }
            case eSendKey.SK_O:                        { return "O Key"; }
            case eSendKey.SK_P:                        { return "P Key"; }
            case eSendKey.SK_Q:                        { return "Q Key"; }
            case eSendKey.SK_R:                        { return "R Key"; }
            case eSendKey.SK_S:                        { return "S Key"; }
            case eSendKey.SK_T:                        { return "T Key"; }
            case eSendKey.SK_U:                        { return "U Key"; }
            case eSendKey.SK_V:                        { return "V Key"; }
            case eSendKey.SK_W:                        { return "W Key"; }
            case eSendKey.SK_X:                        { return "X Key"; }
            case eSendKey.SK_Y:                        { return "Y Key"; }
            case eSendKey.SK_Z:                        { return "Z Key"; }
            // Function keys keep just their name, from "F1" to "F24".
            case eSendKey.SK_F1:                        { return "F1"; }
            case eSendKey.SK_F2:                        { return "F2"; }
            case eSendKey.SK_F3:                        { return "F3"; }
            case eSendKey.SK_F4:                        { return "F4"; }
            case eSendKey.SK_F5:                        { return "F5"; }
            case eSendKey.SK_F6:                        { return "F6"; }
            case eSendKey.SK_F7:                        { return "F7"; }
            case eSendKey.SK_F8:                        { return "F8"; }
            case eSendKey.SK_F9:                        { return "F9"; }
            case eSendKey.SK_F10:                        { return "F10"; }
            case eSendKey.SK_F11:                        { return "F11"; }
            case eSendKey.SK_F12:                        { return "F12"; }
            case eSendKey.SK_F13:                        { return "F13"; }
            case eSendKey.SK_F14:                        { return "F14"; }
            case eSendKey.SK_F15:                        { return "F15"; }
            case eSendKey.SK_F16:                        { return "F16"; }
            case eSendKey.SK_F17:                        { return "F17"; }
            case eSendKey.SK_F18:                        { return "F18"; }
            case eSendKey.SK_F19:                        { return "F19"; }
            case eSendKey.SK_F20:                        { return "F20"; }
            case eSendKey.SK_F21:                        { return "F21"; }
            case eSendKey.SK_F22:                        { return "F22"; }
            case eSendKey.SK_F23:                        { return "F23"; }
            case eSendKey.SK_F24:                        { return "F24"; }
            // The browser, volume, media and launch labels spell out the member name with spaces;
            // for example, SK_MEDIA_PLAY_PAUSE becomes "Media Play Pause".
            case eSendKey.SK_BROWSER_BACK:                        { return "Browser Back"; }
            case eSendKey.SK_BROWSER_FORWARD:                        { return "Browser Forward"; }
            case eSendKey.SK_BROWSER_REFRESH:                        { return "Browser Refresh"; }
            case eSendKey.SK_BROWSER_STOP:                        { return "Browser Stop"; }
            case eSendKey.SK_BROWSER_SEARCH:                        { return "Browser Search"; }
            case eSendKey.SK_BROWSER_FAVORITES:                        { return "Browser Favorites"; }
            case eSendKey.SK_BROWSER_HOME:                        { return "Browser Home"; }
            case eSendKey.SK_VOLUME_MUTE:                        { return "Volume Mute"; }
            case eSendKey.SK_VOLUME_DOWN:                        { return "Volume Down"; }
            case eSendKey.SK_VOLUME_UP:                        { return "Volume Up"; }
            case eSendKey.SK_MEDIA_NEXT_TRACK:                        { return "Media Next Track"; }
            case eSendKey.SK_MEDIA_PREV_TRACK :                        { return "Media Prev Track"; }
            case eSendKey.SK_MEDIA_STOP:                        { return "Media Stop"; }
            case eSendKey.SK_MEDIA_PLAY_PAUSE:                        { return "Media Play Pause"; }
            case eSendKey.SK_LAUNCH_MAIL:                        { return "Launch Mail"; }
            case eSendKey.SK_LAUNCH_MEDIA_SELECT:                        { return "Launch Media Select"; }
            case eSendKey.SK_LAUNCH_APP1:                        { return "Launch App1"; }
            case eSendKey.SK_LAUNCH_APP2:                        { return "Launch App2"; }
        }

        // SK_NONE and non-members fall through to an empty label. ToString then shows nothing
        // between the modifiers and the delay, for example "Send Key :  (0)".
        return "";
    }

    /// <summary>
    /// Reverses KeyNameFromKey by testing the name against each known string in turn. The
    /// comparison is exact and case-sensitive, so an unknown, differently cased, empty or null name
    /// matches no test and gives SK_NONE.
    /// </summary>
    static public eSendKey KeyFromKeyName( string keyName )
    {
        // Tests run in order and stop at the first match. All the strings differ, so the order
        // affects only speed.
        if( keyName == "SK_RETURN" )                        { return eSendKey.SK_RETURN; }
        if( keyName == "SK_BACK" )                        { return eSendKey.SK_BACK; }
        if( keyName == "SK_TAB" )                        { return eSendKey.SK_TAB; }
        if( keyName == "SK_ESCAPE" )                        { return eSendKey.SK_ESCAPE; }
        if( keyName == "SK_PRIOR" )                        { return eSendKey.SK_PRIOR; }
        if( keyName == "SK_NEXT" )                        { return eSendKey.SK_NEXT; }
        if( keyName == "SK_END" )                        { return eSendKey.SK_END; }
        if( keyName == "SK_HOME" )                        { return eSendKey.SK_HOME; }
        if( keyName == "SK_LEFT" )                        { return eSendKey.SK_LEFT; }
        if( keyName == "SK_UP" )                        { return eSendKey.SK_UP; }
        if( keyName == "SK_RIGHT" )                        { return eSendKey.SK_RIGHT; }
        if( keyName == "SK_DOWN" )                        { return eSendKey.SK_DOWN; }
        if( keyName == "SK_INSERT" )                        { return eSendKey.SK_INSERT; }
        if( keyName == "SK_DELETE" )                        { return eSendKey.SK_DELETE; }
        if( keyName == "SK_0" )                        { return eSendKey.SK_0; }
        if( keyName == "SK_1" )                        { return eSendKey.SK_1; }
        if( keyName == "SK_2" )                        { return eSendKey.SK_2; }
        if( keyName == "SK_3" )                        { return eSendKey.SK_3; }
        if( keyName == "SK_4" )                        { return eSendKey.SK_4; }
        if( keyName == "SK_5" )                        { return eSendKey.SK_5; }
        if( keyName == "SK_6" )                        { return eSendKey.SK_6; }
        if( keyName == "SK_7" )                        { return eSendKey.SK_7; }
        if( keyName == "SK_8" )                        { return eSendKey.SK_8; }
        if( keyName == "SK_9" )                        { return eSendKey.SK_9; }
        if( keyName == "SK_A" )                        { return eSendKey.SK_A; }
        if( keyName == "SK_B" )                        { return eSendKey.SK_B; }
        if( keyName == "SK_C" )                        { return eSendKey.SK_C; }
        if( keyName == "SK_D" )                        { return eSendKey.SK_D; }
        if( keyName == "SK_E" )                        { return eSendKey.SK_E; }
        if( keyName == "SK_F" )                        { return eSendKey.SK_F; }
        if( keyName == "SK_G" )                        { return eSendKey.SK_G; }
        if( keyName == "SK_H" )                        { return eSendKey.SK_H; }
        if( keyName == "SK_I" )                        { return eSendKey.SK_I; }
        if( keyName == "SK_J" )                        { return eSendKey.SK_J; }
        if( keyName == "SK_K" )                        { return eSendKey.SK_K; }
        if( keyName == "SK_L" )                        { return eSendKey.SK_L; }
        if( keyName == "SK_M" )                        { return eSendKey.SK_M; }
        if( keyName == "SK_N" )                        { return eSendKey.SK_N; }
        if( keyName == "SK_O" )                        { return eSendKey.SK_O; }
        if( keyName == "SK_P" )                        { return eSendKey.SK_P; }
        if( keyName == "SK_Q" )                        { return eSendKey.SK_Q; }
        if( keyName == "SK_R" )                        { return eSendKey.SK_R; }
        if( keyName == "SK_S" )                        { return eSendKey.SK_S; }
        if( keyName == "SK_T" )                        { return eSendKey.SK_T; }
        if( keyName == "SK_U" )                        { return eSendKey.SK_U; }
        if( keyName == "SK_V" )                        { return eSendKey.SK_V; }
        if( keyName == "SK_W" )                        { return eSendKey.SK_W; }
        if( keyName == "SK_X" )                        { return eSendKey.SK_X; }
        if( keyName == "SK_Y" )                        { return eSendKey.SK_Y; }
        if( keyName == "SK_Z" )                        { return eSendKey.SK_Z; }
        // The whole string must match, so "SK_F10" is tested separately and never matches "SK_F1"
        // by prefix.
        if( keyName == "SK_F1" )                        { return eSendKey.SK_F1; }
        if( keyName == "SK_F2" )                        { return eSendKey.SK_F2; }
        if( keyName == "SK_F3" )                        { return eSendKey.SK_F3; }
        if( keyName == "SK_F4" )                        { return eSendKey.SK_F4; }
        if( keyName == "SK_F5" )                        { return eSendKey.SK_F5; }
        if( keyName == "SK_F6" )                        { return eSendKey.SK_F6; }
        if( keyName == "SK_F7" )                        { return eSendKey.SK_F7; }
        if( keyName == "SK_F8" )                        { return eSendKey.SK_F8; }
        if( keyName == "SK_F9" )                        { return eSendKey.SK_F9; }
        if( keyName == "SK_F10" )                        { return eSendKey.SK_F10; }
        if( keyName == "SK_F11" )                        { return eSendKey.SK_F11; }
        if( keyName == "SK_F12" )                        { return eSendKey.SK_F12; }
        if( keyName == "SK_F13" )                        { return eSendKey.SK_F13; }
        if( keyName == "SK_F14" )                        { return eSendKey.SK_F14; }
        if( keyName == "SK_F15" )                        { return eSendKey.SK_F15; }
        if( keyName == "SK_F16" )                        { return eSendKey.SK_F16; }
        if( keyName == "SK_F17" )                        { return eSendKey.SK_F17; }
        if( keyName == "SK_F18" )                        { return eSendKey.SK_F18; }
        if( keyName == "SK_F19" )                        { return eSendKey.SK_F19; }
        if( keyName == "SK_F20" )                        { return eSendKey.SK_F20; }
        if( keyName == "SK_F21" )                        { return eSendKey.SK_F21; }
        if( keyName == "SK_F22" )                        { return eSendKey.SK_F22; }
        if( keyName == "SK_F23" )                        { return eSendKey.SK_F23; }
        if( keyName == "SK_F24" )                        { return eSendKey.SK_F24; }
        // The browser, volume, media and launch names follow, each tested as a whole string.
        if( keyName == "SK_BROWSER_BACK" )                        { return eSendKey.SK_BROWSER_BACK; }
        if( keyName == "SK_BROWSER_FORWARD" )                        { return eSendKey.SK_BROWSER_FORWARD; }
        if( keyName == "SK_BROWSER_REFRESH" )                        { return eSendKey.SK_BROWSER_REFRESH; }
        if( keyName == "SK_BROWSER_STOP" )                        { return eSendKey.SK_BROWSER_STOP; }
        if( keyName == "SK_BROWSER_SEARCH" )                        { return eSendKey.SK_BROWSER_SEARCH; }
        if( keyName == "SK_BROWSER_FAVORITES" )                        { return eSendKey.SK_BROWSER_FAVORITES; }
        if( keyName == "SK_BROWSER_HOME" )                        { return eSendKey.SK_BROWSER_HOME; }
        if( keyName == "SK_VOLUME_MUTE" )                        { return eSendKey.SK_VOLUME_MUTE; }
        if( keyName == "SK_VOLUME_DOWN" )                        { return eSendKey.SK_VOLUME_DOWN; }
        if( keyName == "SK_VOLUME_UP" )                        { return eSendKey.SK_VOLUME_UP; }
        if( keyName == "SK_MEDIA_NEXT_TRACK" )                        { return eSendKey.SK_MEDIA_NEXT_TRACK; }
        if( keyName == "SK_MEDIA_PREV_TRACK" )                        { return eSendKey.SK_MEDIA_PREV_TRACK; }
        if( keyName == "SK_MEDIA_STOP" )                        { return eSendKey.SK_MEDIA_STOP; }
        if( keyName == "SK_MEDIA_PLAY_PAUSE" )                        { return eSendKey.SK_MEDIA_PLAY_PAUSE; }
        if( keyName == "SK_LAUNCH_MAIL" )                        { return eSendKey.SK_LAUNCH_MAIL; }
        if( keyName == "SK_LAUNCH_MEDIA_SELECT" )                        { return eSendKey.SK_LAUNCH_MEDIA_SELECT; }
        if( keyName == "SK_LAUNCH_APP1" )                        { return eSendKey.SK_LAUNCH_APP1; }
        if( keyName == "SK_LAUNCH_APP2" )                        { return eSendKey.SK_LAUNCH_APP2; }

        // The empty string written for SK_NONE comes back here as SK_NONE, so an action with no
        // key survives a save and load.
        return eSendKey.SK_NONE;
    }

    /// <summary>
    /// Shift is put before Ctrl. Example: SK_A with delay 50 and both flags set gives "Send Key :
    /// Shift+Ctrl+A Key (50)".
    /// </summary>
    override public string ToString()
    {
        // Each prefix is built on its own, so it appears only when its flag is set.
        string holdControl = m_holdControl ? "Ctrl+" : "";
        string holdShift = m_holdShift ? "Shift+" : "";
        return "Send Key : " + holdShift + holdControl + FriendlyKeyNameFromKey(m_key) + " (" + m_delay + ")";
    }

    /// <summary>
    /// Starts from a default action and fills it through UpdateAction, so the copy gets every field
    /// that UpdateAction copies.
    /// </summary>
    override public ExecuteAction Copy()
    {
        SendKeyAction action = new SendKeyAction();

        action.UpdateAction( this );

        return action;
    }

    /// <summary>
    /// Accessors only. After construction, the fields change only through UpdateAction or
    /// LoadElements.
    /// </summary>
    public eSendKey     GetKey() { return m_key; }
    public uint         GetDelay() { return m_delay; }
    public bool         GetHoldShift() { return m_holdShift; }
    public bool         GetHoldControl() { return m_holdControl; }

    /// <summary>
    /// Key and Delay are written on every save, and the flags only when true, so a reader must
    /// treat a missing flag as false.
    /// </summary>
    override public void WriteXmlConfiguration( System.Xml.XmlTextWriter w )
    {
        // Uses the name from KeyNameFromKey, so a key with no name is written as an empty element.
        w.WriteElementString("Key", KeyNameFromKey(m_key));
        // Written as the decimal text of the uint; for example, 250 becomes "250".
        w.WriteElementString("Delay", m_delay.ToString());
        if (m_holdShift)
        {
            // The literal "True" is the only value ever written for a flag.
            w.WriteElementString("HoldShift", "True");
        }
        if (m_holdControl)
        {
            w.WriteElementString("HoldControl", "True");
        }
    }

    /// <summary>
    /// The Key element is needed; a name KeyFromKeyName does not know loads as SK_NONE.
    /// </summary>
    override public bool LoadElements( IDictionary<string, string> elements )
    {
        string keyName;
        // A missing Key element fails the load before any field changes.
        if( !elements.TryGetValue( "Key", out keyName ) )
        {
            return false;
        }
        // m_key is set before the remaining reads, so a load that later fails on Delay or a flag
        // still keeps the new key.
        m_key = KeyFromKeyName( keyName );
        // The && chain reads Delay, then HoldShift, then HoldControl, and stops at the first read
        // that returns false, leaving later fields as they were. Each read is passed 0 or false,
        // the values that match what the writer leaves out.
        return ReadNumber( elements, "Delay", 0, out m_delay )
            && ReadFlag( elements, "HoldShift", false, out m_holdShift )
            && ReadFlag( elements, "HoldControl", false, out m_holdControl );
    }
}

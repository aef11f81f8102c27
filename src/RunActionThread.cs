using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Plays the steps of one action in order, on the thread the run screen starts for it or inline.
/// It reports progress and status through the callback, checks the callback's interrupt flag
/// between steps and inside long ones, and ends with OnComplete.
/// </summary>
public class RunActionThread
{
    /// <summary>
    /// These are Win32 virtual-key codes; VK_MENU is Alt.
    /// </summary>
    private const byte VK_RETURN = 0x0D;
    private const byte VK_SHIFT = 0x10;
    private const byte VK_CONTROL = 0x11;
    private const byte VK_MENU = 0x12;

    /// <summary>
    /// Longest pause, in milliseconds, between two checks of the interrupt flag.
    /// </summary>
    private const int CheckInterval = 20;

    private SystemOptions m_systemOptions;
    private SystemSetup m_systemSetup;
    private ActionThreadCallback m_callback;
    private string m_actionName;
    private Point m_pt;
    private Keys m_key;
    private uint m_autorunCount;

    private Stopwatch m_stopwatch;
    private bool m_progressShown;
    /// <summary>
    /// Set by a Stop Processing step; it ends the action and every action that called it.
    /// </summary>
    private bool m_stopped;
    /// <summary>
    /// Where the last absolute step put the cursor, or where it was when the action started. A
    /// non-cumulative Offset Mouse step is measured from here.
    /// </summary>
    private Point m_reference;

    public RunActionThread(SystemOptions systemOptions, SystemSetup systemSetup, ActionThreadCallback callback, string actionName, Point pt, Keys key, uint autorunCount)
    {
        m_systemOptions = systemOptions;
        m_systemSetup = systemSetup;
        m_callback = callback;
        m_actionName = actionName;
        m_pt = pt;
        m_key = key;
        m_autorunCount = autorunCount;
    }

    public void RunAction()
    {
        // Every progress report gives the milliseconds since this point, nested calls included.
        m_stopwatch = Stopwatch.StartNew();
        // This seeds the reference so an Offset Mouse step before any absolute step measures from
        // where the cursor started.
        m_reference = Cursor.Position;

        m_callback.UpdateStatus1("Running '" + m_actionName + "' ...");
        PlayAction(m_actionName);
        // Only the callback's flag is checked, so an action ended by a Stop step reports complete.
        if (m_callback.CheckInterruptFlag())
        {
            m_callback.UpdateStatus1("Action '" + m_actionName + "' interrupted");
        }
        else
        {
            m_callback.UpdateStatus1("Action '" + m_actionName + "' complete");
        }
        // This is reached whether or not the run was interrupted.
        m_callback.OnComplete(m_progressShown, m_pt, m_key);
    }

    private bool Interrupted()
    {
        // m_stopped is never cleared, so after a Stop every enclosing PlayAction loop ends too.
        return m_stopped || m_callback.CheckInterruptFlag();
    }

    private ActionItem FindAction(string actionName)
    {
        IEnumerator actions = m_systemSetup.GetActionEnumerator();
        while (actions.MoveNext())
        {
            ActionItem ai = actions.Current as ActionItem;
            // Break and spacer rows are skipped and the first matching name wins; with no match
            // the result is null.
            if (!ai.IsSpecial() && ai.Name == actionName)
            {
                return ai;
            }
        }
        return null;
    }

    /// <summary>
    /// Plays the steps of the named action, which must be in the setup.
    /// </summary>
    private void PlayAction(string actionName)
    {
        ActionItem ai = FindAction(actionName);
        ArrayList steps = new ArrayList();
        uint count = 0;
        IEnumerator stepEnum;
        // The enumerator writes the step count through the pointer; that count is the total given
        // to ActionProgress.
        unsafe
        {
            stepEnum = m_systemSetup.GetEventEnumerator(actionName, &count);
        }
        // The steps are copied to a list so a skip can index ahead.
        while (stepEnum.MoveNext())
        {
            steps.Add(stepEnum.Current);
        }

        // Interrupted is checked before each step, so a stop or an interrupt leaves the rest
        // unplayed.
        for (int i = 0; i < steps.Count && !Interrupted(); i++)
        {
            ExecuteAction step = steps[i] as ExecuteAction;
            // A skip past the end ends the loop. Example: at i = 2 of 5 steps, a skip of 3 makes i
            // 5; progress reports min(6, 5) = 5, and the loop then ends.
            i += (int)PlayStep(ai, step);
            if (m_callback.ActionProgress((uint)m_stopwatch.ElapsedMilliseconds, (uint)Math.Min(i + 1, steps.Count), count))
            {
                // Once any report has been shown this stays true, and OnComplete receives it.
                m_progressShown = true;
            }
        }
    }

    /// <summary>
    /// Does what the step says. Gives the number of following steps to skip.
    /// </summary>
    private uint PlayStep(ActionItem ai, ExecuteAction step)
    {
        switch (step.GetActionType())
        {
            case ExecuteAction.eActionType.ACTION_POSITIONMOUSE:
                {
                    OffsetAction oa = step as OffsetAction;
                    m_reference = new Point(oa.GetXPos(), oa.GetYPos());
                    Cursor.Position = m_reference;
                }
                break;

            case ExecuteAction.eActionType.ACTION_MOVEMOUSE:
                {
                    MoveMouseAction mma = step as MoveMouseAction;
                    Point start = Cursor.Position;
                    Point end = new Point(start.X + mma.GetXPos(), start.Y + mma.GetYPos());
                    Stopwatch sw = Stopwatch.StartNew();
                    long period = mma.GetPeriod();
                    // The cursor glides along the line, placed again on each check, and lands on
                    // the end point once the period is over.
                    for (long t = 0; t < period && !Interrupted(); t = sw.ElapsedMilliseconds)
                    {
                        // Example: 100 px across over 500 ms puts the cursor 50 px along at t =
                        // 250. A zero period skips the loop and goes straight to the end point.
                        Cursor.Position = new Point(start.X + (int)(mma.GetXPos() * t / period), start.Y + (int)(mma.GetYPos() * t / period));
                        Module1.Sleep(CheckInterval);
                    }
                    // An interrupted glide leaves the cursor where it was last placed.
                    if (!Interrupted())
                    {
                        Cursor.Position = end;
                    }
                }
                break;

            case ExecuteAction.eActionType.ACTION_OFFSETMOUSE:
                {
                    OffsetMouseAction oma = step as OffsetMouseAction;
                    Point current = Cursor.Position;
                    // Offset steps never change m_reference, so repeated non-cumulative offsets
                    // land on the same point.
                    Point from = oma.GetCumulative() ? current : m_reference;
                    Point to = new Point(from.X + oma.GetXPos(), from.Y + oma.GetYPos());
                    // Transmitting sends the move as mouse input, which programs that read the
                    // mouse itself rather than the cursor position also see.
                    if (oma.GetTransmit())
                    {
                        // MOUSEEVENTF_MOVE without the absolute flag is a relative move, so the
                        // distance from the cursor to the target is passed.
                        Module1.mouse_event(Module1.MOUSEEVENTF_MOVE, to.X - current.X, to.Y - current.Y, 0, UIntPtr.Zero);
                    }
                    else
                    {
                        Cursor.Position = to;
                    }
                }
                break;

            case ExecuteAction.eActionType.ACTION_CLICKPOSITION:
                {
                    ClickPositionAction cpa = step as ClickPositionAction;
                    // Clicking a position also resets the reference for later offsets.
                    m_reference = new Point(cpa.GetXPos(), cpa.GetYPos());
                    Cursor.Position = m_reference;
                    Click(cpa.GetDelay());
                }
                break;

            case ExecuteAction.eActionType.ACTION_CLICK:
                Click((step as ClickAction).GetDelay());
                break;

            case ExecuteAction.eActionType.ACTION_DBLCLICK:
                {
                    DoubleClickAction dca = step as DoubleClickAction;
                    // Each click holds the button for Delay; ClickDelay is the gap between the two
                    // clicks.
                    Click(dca.GetDelay());
                    Wait(dca.GetClickDelay());
                    Click(dca.GetDelay());
                }
                break;

            case ExecuteAction.eActionType.ACTION_MEGACLICK:
                {
                    MegaClickAction mca = step as MegaClickAction;
                    // A count of 0 clicks nothing. The gap comes only between clicks, so N clicks
                    // have N - 1 gaps.
                    for (uint n = 0; n < mca.GetCount() && !Interrupted(); n++)
                    {
                        if (n > 0)
                        {
                            Wait(mca.GetClickDelay());
                        }
                        Click(mca.GetDelay());
                    }
                }
                break;

            case ExecuteAction.eActionType.ACTION_MOUSEDOWN:
                // Down and Up act on the left button wherever the cursor is, and nothing here
                // pairs them.
                Module1.mouse_event(Module1.MOUSEEVENTF_LEFTDOWN, 0, 0, 0, UIntPtr.Zero);
                break;

            case ExecuteAction.eActionType.ACTION_MOUSEUP:
                Module1.mouse_event(Module1.MOUSEEVENTF_LEFTUP, 0, 0, 0, UIntPtr.Zero);
                break;

            case ExecuteAction.eActionType.ACTION_SENDTEXT:
                SendText(ai, step as SendTextAction);
                break;

            case ExecuteAction.eActionType.ACTION_SENDKEY:
                {
                    SendKeyAction ska = step as SendKeyAction;
                    // Alt is never held for a Send Key step. The step's delay follows the key.
                    PressKey((byte)ska.GetKey(), ska.GetHoldShift(), ska.GetHoldControl(), false);
                    Wait(ska.GetDelay());
                }
                break;

            case ExecuteAction.eActionType.ACTION_SLEEP:
                Wait((step as SleepAction).GetTimeout());
                break;

            case ExecuteAction.eActionType.ACTION_LONGSLEEP:
                // The timeout is in seconds; 5 waits 5000 ms.
                Wait((step as LongSleepAction).GetTimeout() * 1000);
                break;

            case ExecuteAction.eActionType.ACTION_STOP:
                // The remaining steps of this action and of its callers are not played.
                m_stopped = true;
                break;

            case ExecuteAction.eActionType.ACTION_POPUPTEXT:
                m_callback.ActivateCaller();
                // MessageBox.Show blocks this thread until the box is closed, and the action's
                // name is the title.
                MessageBox.Show((step as PopupTextAction).GetSubstitutedText(m_systemOptions, ai), ai.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                break;

            case ExecuteAction.eActionType.ACTION_RECORDPOSITION:
                m_systemOptions.RecordedPosition = Cursor.Position;
                break;

            case ExecuteAction.eActionType.ACTION_COPYTEXT:
                {
                    CopyTextAction cta = step as CopyTextAction;
                    // A blank or whitespace-only target means the clipboard variable.
                    string target = String.IsNullOrWhiteSpace(cta.GetTarget()) ? SystemOptions.ClipboardVariable : cta.GetTarget();
                    if (!m_systemOptions.SetStringVariable(target, cta.GetSubstitutedText(m_systemOptions, ai)))
                    {
                        m_callback.UpdateStatus2("No variable " + target + " to copy to");
                    }
                }
                break;

            case ExecuteAction.eActionType.ACTION_EMPTYCLIPBOARD:
                Clipboard.Clear();
                break;

            case ExecuteAction.eActionType.ACTION_CALLEVENTS:
                {
                    CallEventsAction cea = step as CallEventsAction;
                    // An every-Nth call is made on the Nth, 2Nth, ... run of an autorun, counting
                    // the first run as 1.
                    if (cea.GetCallCondition() != CallEventsAction.eCallCondition.CC_EVERY
                        || (cea.GetAutomatedCount() > 0 && (m_autorunCount + 1) % cea.GetAutomatedCount() == 0))
                    {
                        CallAction(cea.GetActionName());
                    }
                }
                break;

            case ExecuteAction.eActionType.ACTION_REMATCH:
                {
                    REMatchAction rma = step as REMatchAction;
                    string input = m_systemOptions.GetTransformedText(ai, rma.InputString);
                    // Without input the step is a no-match only when NoInputNoMatch says so, and
                    // does nothing otherwise.
                    if (String.IsNullOrEmpty(input))
                    {
                        return rma.NoInputNoMatch ? PostAction(rma) : 0;
                    }
                    string match = rma.GetMatch(input);
                    // An empty match counts as no match and goes to the post action; otherwise the
                    // match is stored for later steps.
                    if (match == String.Empty)
                    {
                        return PostAction(rma);
                    }
                    m_systemOptions.SetMatch(match);
                }
                break;

            case ExecuteAction.eActionType.ACTION_SEENSTRING:
                {
                    SeenStringAction ssa = step as SeenStringAction;
                    // When AddToInclusionList turns the text down, the post action runs.
                    if (!m_systemOptions.AddToInclusionList(m_systemOptions.GetTransformedText(ai, ssa.GetStringVariable())))
                    {
                        return PostAction(ssa);
                    }
                }
                break;

            case ExecuteAction.eActionType.ACTION_UDPMESSAGE:
                {
                    UdpMessageAction uma = step as UdpMessageAction;
                    // The text is sent as UTF-8, and null text sends an empty datagram.
                    byte[] data = Encoding.UTF8.GetBytes(m_systemOptions.GetTransformedText(ai, uma.GetText()) ?? String.Empty);
                    try
                    {
                        // Each message gets a new client, disposed after its one send.
                        using (UdpClient client = new UdpClient())
                        {
                            client.Send(data, data.Length, uma.GetHost(), (int)uma.GetPort());
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure, a bad host or port included, is shown in the second status
                        // line and the action carries on.
                        m_callback.UpdateStatus2("UDP message not sent: " + e.Message);
                    }
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Plays the named action's steps inside this one. A name with no action is reported and
    /// passed over.
    /// </summary>
    private void CallAction(string actionName)
    {
        // Called actions run on this thread and share the interrupt and stop state. A null name is
        // reported the same way as an unknown one.
        if (actionName != null && m_systemSetup.Contains(actionName))
        {
            PlayAction(actionName);
        }
        else
        {
            m_callback.UpdateStatus2("No action '" + actionName + "' to call");
        }
    }

    /// <summary>
    /// Does the step's post action. Gives the number of following steps to skip.
    /// </summary>
    private uint PostAction(PostEventAction pea)
    {
        switch (pea.GetPostAction())
        {
            case PostEventAction.ePostAction.PA_STOP_PROCESSING:
                m_stopped = true;
                break;
            case PostEventAction.ePostAction.PA_SKIP_FORWARD:
                // PlayAction adds this count to its step index.
                return pea.GetSkipCount();
            case PostEventAction.ePostAction.PA_CALL_ACTION:
                CallAction(pea.GetCallAction());
                break;
        }
        return 0;
    }

    /// <summary>
    /// Sleeps for the given milliseconds, or less when the action is interrupted.
    /// </summary>
    private void Wait(ulong milliseconds)
    {
        Stopwatch sw = Stopwatch.StartNew();
        // Example: 45 ms sleeps 20, 20, then 5, checking the interrupt flag in between. Zero does
        // not wait at all.
        while ((ulong)sw.ElapsedMilliseconds < milliseconds && !Interrupted())
        {
            Module1.Sleep((int)Math.Min(milliseconds - (ulong)sw.ElapsedMilliseconds, CheckInterval));
        }
    }

    /// <summary>
    /// A left click, holding the button down for delay milliseconds.
    /// </summary>
    private void Click(uint delay)
    {
        // The click happens wherever the cursor is; a delay of 0 still sends both down and up.
        Module1.mouse_event(Module1.MOUSEEVENTF_LEFTDOWN, 0, 0, 0, UIntPtr.Zero);
        Wait(delay);
        Module1.mouse_event(Module1.MOUSEEVENTF_LEFTUP, 0, 0, 0, UIntPtr.Zero);
    }

    private static void KeyEvent(byte vk, bool down)
    {
        Module1.keybd_event(vk, 0, down ? 0 : Module1.KEYEVENTF_KEYUP, UIntPtr.Zero);
    }

    /// <summary>
    /// Presses and releases the key, with the modifiers asked for held down around it.
    /// </summary>
    private static void PressKey(byte vk, bool shift, bool control, bool alt)
    {
        // Modifiers go down before the key and come up in reverse order, so the key is always seen
        // with them held.
        if (shift)
            KeyEvent(VK_SHIFT, true);
        if (control)
            KeyEvent(VK_CONTROL, true);
        if (alt)
            KeyEvent(VK_MENU, true);
        KeyEvent(vk, true);
        KeyEvent(vk, false);
        if (alt)
            KeyEvent(VK_MENU, false);
        if (control)
            KeyEvent(VK_CONTROL, false);
        if (shift)
            KeyEvent(VK_SHIFT, false);
    }

    /// <summary>
    /// Types the step's substituted, transformed text a character at a time, with the step's
    /// delay between characters, then Return when asked. Shift and Ctrl, when the step holds
    /// them, stay down for the whole text; a character that needs a modifier of its own gets it
    /// around that key. Characters with no key are passed over.
    /// </summary>
    private void SendText(ActionItem ai, SendTextAction sta)
    {
        string text = sta.GetSubstitutedText(m_systemOptions, ai) ?? String.Empty;

        if (sta.GetHoldShift())
            KeyEvent(VK_SHIFT, true);
        if (sta.GetHoldControl())
            KeyEvent(VK_CONTROL, true);
        for (int i = 0; i < text.Length && !Interrupted(); i++)
        {
            if (i > 0)
            {
                // The delay comes only between characters, not before the first or after the last.
                Wait(sta.GetDelay());
            }
            // VkKeyScan gives the key in the low byte and the modifiers it needs in the high byte:
            // 0x100 Shift, 0x200 Ctrl, 0x400 Alt. It gives -1 when no key types the character.
            short scan = Module1.VkKeyScan(text[i]);
            if (scan != -1)
            {
                // A modifier already held for the whole text is not pressed again here, so it is
                // not released mid-text.
                PressKey((byte)(scan & 0xFF), (scan & 0x100) != 0 && !sta.GetHoldShift(), (scan & 0x200) != 0 && !sta.GetHoldControl(), (scan & 0x400) != 0);
            }
        }
        // Return is sent while the held modifiers are still down.
        if (sta.GetSendReturn() && !Interrupted())
        {
            PressKey(VK_RETURN, false, false, false);
        }
        // The held modifiers are released after the loop even when the run is interrupted, in the
        // reverse of the order they were pressed.
        if (sta.GetHoldControl())
            KeyEvent(VK_CONTROL, false);
        if (sta.GetHoldShift())
            KeyEvent(VK_SHIFT, false);
    }
}

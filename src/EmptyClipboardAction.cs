/// <summary>
/// Action with no settings of its own, labelled Empty Clipboard; UpdateAction has nothing to copy
/// and Copy just returns a new instance.
/// </summary>
public class EmptyClipboardAction : ExecuteAction {

    public EmptyClipboardAction() : base(eActionType.ACTION_EMPTYCLIPBOARD)
    {
    }

    public void UpdateAction(EmptyClipboardAction other)
    {
    }

    public override string ToString ()
    {
        return "Empty Clipboard";
    }

    public override ExecuteAction Copy()
    {
        EmptyClipboardAction action = new EmptyClipboardAction();
        
        return action;
    }
}

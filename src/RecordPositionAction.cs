/// <summary>
/// Action with no settings of its own, labelled Record Mouse Position; UpdateAction has nothing to
/// copy and Copy just returns a new instance.
/// </summary>
public class RecordPositionAction : ExecuteAction {

    public RecordPositionAction() : base(eActionType.ACTION_RECORDPOSITION)
    {
    }

    public void UpdateAction(RecordPositionAction other)
    {
    }

    public override string ToString ()
    {
        return "Record Mouse Position";
    }   

    public override ExecuteAction Copy()
    {
        RecordPositionAction action = new RecordPositionAction();
        
        return action;
    }
}

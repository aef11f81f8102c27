/// <summary>
/// Action with no settings of its own, labelled Stop Processing; UpdateAction has nothing to copy
/// and Copy just returns a new instance.
/// </summary>
public class StopProcessingAction : ExecuteAction {

    public StopProcessingAction() : base(eActionType.ACTION_STOP)
    {
    }

    public void UpdateAction(StopProcessingAction other)
    {
    }

    public override string ToString ()
    {
        return "Stop Processing";
    }

    public override ExecuteAction Copy()
    {
        StopProcessingAction action = new StopProcessingAction();
        
        return action;
    }
}

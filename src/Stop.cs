/*
 *  TESTING PURPOSES ONLY
 */
class Stop : BehaviorState
{
    public Stop() { }
    protected Stop(Stop s) : base(s) { }
    public override BehaviorState clone()
    {
        return new Stop(this);
    }
    /// <summary>
    /// Does nothing on each turn, so the entity stays where it is.
    /// </summary>
    protected override void action(AIController ai)
    {
    }
}

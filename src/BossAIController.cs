/// <summary>
/// An AI controller that registers its entity with the engine's boss life monitor on creation and
/// on every clone.
/// </summary>
class BossAIController : AIController
{
    public BossAIController(Entity e, BehaviorState s)
        : base(e, s)
    {
        controlledEntity.registerObserver(GameEngine.getInstance().getBossLifeMonitor());
    }
    public override Controller clone()
    {
        return new BossAIController(controlledEntity.clone(),state.clone());
    }
}

/*
 * Drives an entity by AI. Each turn it looks for an enemy in sight, then lets the behaviour state
 * either act or give way to its successor. It then schedules itself again after a number of ticks
 * equal to the entity's speed. A dead entity returns early and is never scheduled again. The
 * normal life monitor is registered at construction, and it takes the entity off the map when the
 * entity dies.
 */
using System.Diagnostics.CodeAnalysis;

internal class AIController : Controller
{
  protected BehaviorState state;
  protected MapPoint target;

  public AIController(Entity entity, BehaviorState initialState)
    : base(entity)
  {
    this.state = initialState;
    this.target = (MapPoint) null;
    this.controlledEntity.registerObserver((EntityObserver) GameEngine.getInstance().getNormalLifeMonitor());
  }

  public override void doTurn()
  {
    if (this.controlledEntity.getHp() <= 0)
      return;
    this.target = this.engine.getEnemyOnSight(this.getControlledEntity());
    this.state.think(this);
    this.engine.addToScheduler(this.controlledEntity.getSpeed(), (Schedulable) this);
  }

  public void setState(BehaviorState s) => this.state = s;

  public MapPoint getTarget() => this.target;

  public void setTarget(MapPoint p) => this.target = p;

  public override Controller clone() => (Controller) new AIController(this.controlledEntity.clone(), this.state.clone());
}

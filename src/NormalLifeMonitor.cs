/*
 * Watches entities' hit points; at zero or below it takes the entity off the map and posts a kill
 * message.
 */
using System.Diagnostics.CodeAnalysis;

internal class NormalLifeMonitor : EntityObserver
{
  public virtual void update(Entity entity)
  {
    if (entity.getHp() > 0)
      return;
    this.onDeath(entity);
  }

  public virtual void onDeath(Entity entity)
  {
    GameEngine.getInstance().removeEntity(entity);
    Native.postLocalMessage("You killed a " + entity.getName() + ".");
  }
}

/*
 * Base for what moves and fights for an entity. It binds itself to the entity, moves the entity by
 * relative steps through the engine, and takes damage. Subclasses supply doTurn, which the
 * scheduler calls once startLogic has queued the controller.
 */
using System.Diagnostics.CodeAnalysis;

internal abstract class Controller : Schedulable
{
  protected Entity controlledEntity;
  protected GameEngine engine;

  public Controller(Entity entity)
  {
    this.controlledEntity = entity;
    entity.setController(this);
    this.engine = GameEngine.getInstance();
  }

  /// <summary>
  /// Returns false when the step is refused. A refused step onto an occupied tile interacts with
  /// what is there, which is how entities attack and use furniture.
  /// </summary>
  public bool relativeMove(MapPoint vector)
  {
    if (vector.getX() == 0 && vector.getY() == 0)
      return true;
    MapPoint mapPoint = new MapPoint(this.controlledEntity.getCoordinates().getX() + vector.getX(), this.controlledEntity.getCoordinates().getY() + vector.getY());
    if (!this.engine.isValidMovement(mapPoint))
    {
      Interactable interactable = this.engine.getInteractable(mapPoint);
      if (interactable != null)
        interactable.interact(this.controlledEntity);
      return false;
    }
    // The engine reads the entity's old coordinates to clear the tile it leaves. The grid must
    // therefore change before setCoord updates the coordinates and notifies observers.
    this.engine.handleMovement(mapPoint, this.controlledEntity);
    this.controlledEntity.setCoord(mapPoint.getX(), mapPoint.getY());
    return true;
  }

  public abstract void doTurn();

  public Entity getControlledEntity() => this.controlledEntity;

  /// <summary>
  /// Damage is worked out by the attacker's controller, by default as its weapon's damage.
  /// </summary>
  public virtual void handleAttack(Entity attacker) => this.controlledEntity.applyDamage(this.engine.getDamage(attacker, this.controlledEntity));

  public virtual void explicitAttack(MapPoint vector) => Native.debugPrint("EXPLICIT ATTACK IN THIS DIRECTION " + vector.getX() + "," + vector.getY());

  public virtual int getDamage(Entity target) => this.controlledEntity.getCurrentWeapon().getDamage();

  public virtual void startLogic() => this.engine.addToScheduler(0, (Schedulable) this);

  public abstract Controller clone();
}

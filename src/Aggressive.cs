/*
 * Chasing behaviour: the path leads to the enemy seen this turn. It is recomputed only when that
 * enemy has moved, when there is no path, or when backoff has run down through failed steps since
 * the last computation.
 */
using System;
using System.Diagnostics.CodeAnalysis;

internal class Aggressive : PathFollower
{
  protected MapPoint lastTarget = (MapPoint) null;

  public Aggressive()
  {
  }

  protected Aggressive(Aggressive other)
    : base((PathFollower) other)
  {
  }

  public override BehaviorState clone() => (BehaviorState) new Aggressive(this);

  protected override void getPath(AIController ai, MapPoint position)
  {
    MapPoint target = ai.getTarget();
    // With no enemy in sight the old path is kept and still followed.
    if (target == null || target.Equals(this.lastTarget) && this.backoff != 0 && this.path != null)
      return;
    this.backoff = 3;
    this.path = GameEngine.getInstance().getPath(target, position);
    if (this.lastTarget == null)
      this.lastTarget = new MapPoint();
    // Copies the coordinates rather than keeping the point. The target is the enemy's own point
    // and moves with it, so a kept reference would always equal the target.
    this.lastTarget.setX(target.getX());
    this.lastTarget.setY(target.getY());
  }
}

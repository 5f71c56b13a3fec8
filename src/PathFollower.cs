/*
 * Base of states that walk a path. Each action lets the subclass update the path, then tries to
 * step onto the point at the top of the stack.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

internal abstract class PathFollower : BehaviorState
{
  protected Stack<MapPoint> path = (Stack<MapPoint>) null;
  protected int backoff = 0;
  protected MapPoint temp = new MapPoint();

  protected PathFollower()
  {
  }

  protected PathFollower(PathFollower other)
    : base((BehaviorState) other)
  {
  }

  protected override void action(AIController ai)
  {
    MapPoint coordinates = ai.getControlledEntity().getCoordinates();
    this.getPath(ai, coordinates);
    if (this.path == null || this.path.Count <= 0)
      return;
    MapPoint mapPoint = this.path.Peek();
    // The step is the vector from the entity's position to the next point.
    this.temp.setX(mapPoint.getX() - coordinates.getX());
    this.temp.setY(mapPoint.getY() - coordinates.getY());
    // A successful step pops the point. A failed one, blocked or turned into an interaction, keeps
    // the point and lowers backoff for the subclass to read.
    if (ai.relativeMove(this.temp))
      this.path.Pop();
    else
      --this.backoff;
  }

  protected abstract void getPath(AIController ai, MapPoint position);
}

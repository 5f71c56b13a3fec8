/*
 * Follows an entity as its observer, copying its coordinates into a point that the game screen
 * centres on.
 */
using System.Diagnostics.CodeAnalysis;

internal class Camera : EntityObserver
{
  private MapPoint center = new MapPoint();

  public virtual void update(Entity entity)
  {
    this.center.setX(entity.getCoordinates().getX());
    this.center.setY(entity.getCoordinates().getY());
  }

  public MapPoint getCenter() => this.center;
}

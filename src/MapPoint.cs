/*
 * Mutable grid point whose equality compares x and y.
 */
using System;
using System.Diagnostics.CodeAnalysis;

internal class MapPoint : IEquatable<MapPoint>
{
  private int x = 0;
  private int y = 0;

  public MapPoint()
  {
  }

  public MapPoint(int x, int y)
  {
    this.x = x;
    this.y = y;
  }

  public int getX() => this.x;

  public int getY() => this.y;

  public void setX(int x) => this.x = x;

  public void setY(int y) => this.y = y;

  /// <summary>
  /// Only this typed Equals is defined here. Object.Equals and GetHashCode keep reference identity,
  /// and a null argument never counts as equal.
  /// </summary>
  public virtual bool Equals(MapPoint p)
  {
    if (p == null)
      return false;
    return this.x == p.x && this.y == p.y;
  }
}

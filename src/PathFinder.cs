/*
 * Finds paths by A* on a grid of nodes that mirrors the level. Each step counts as 1, and the rest
 * is estimated by the distance in rows plus columns. The grid is rebuilt as an engine observer
 * whenever a level starts, and each search clears the nodes first. A path comes back as a stack
 * whose top is the first step and whose bottom is the goal, or null when the goal cannot be
 * reached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

internal class PathFinder : EngineObserver
{
  private GameEngine subject;
  /// <summary>
  /// Indexed [y][x], like the map.
  /// </summary>
  private List<List<Node>> mapRepresentation;

  public PathFinder(GameEngine e)
  {
    this.subject = e;
    this.subject.registerObserver(this);
  }

  public Stack<MapPoint> getPath(List<List<Tile>> map, MapPoint goal, MapPoint start)
  {
    this.reset();
    Node mapRepresentation1 = this.mapRepresentation[start.getY()][start.getX()];
    mapRepresentation1.g = 0.0;
    // Example: from (2, 3) to (5, 1) the estimate is 2 + 3 = 5.
    double num1 = this.calcHeuristic(start, goal);
    mapRepresentation1.h = num1;
    mapRepresentation1.f = num1 + 0.0;
    PriorityQueue<Node> openList = new PriorityQueue<Node>();
    openList.Add(mapRepresentation1);
    while (openList.Count() > 0)
    {
      Node node = openList.poll();
      MapPoint coords = node.coords;
      if (coords.Equals(goal))
        return this.reconstructPath(this.mapRepresentation, coords, start);
      // A visited node is closed and is never updated again.
      node.visited = true;
      foreach (MapPoint neighbour in node.neighbours)
      {
        // Only tiles that block movement are skipped, not tiles holding entities. A path can
        // therefore end on an occupied goal, such as a chased enemy, and the last step then bumps
        // into it.
        if (!map[neighbour.getY()][neighbour.getX()].blocksMovement())
        {
          Node mapRepresentation2 = this.mapRepresentation[neighbour.getY()][neighbour.getX()];
          if (!mapRepresentation2.visited)
          {
            double num2 = node.g + 1.0;
            if (!openList.Contains(mapRepresentation2))
            {
              mapRepresentation2.g = num2;
              double num3 = this.calcHeuristic(neighbour, goal);
              mapRepresentation2.h = num3;
              mapRepresentation2.f = mapRepresentation2.g + num3;
              mapRepresentation2.previous = coords;
              openList.Add(mapRepresentation2);
            }
            else if (num2 < mapRepresentation2.g)
            {
              mapRepresentation2.previous = coords;
              mapRepresentation2.g = num2;
              double num3 = this.calcHeuristic(neighbour, goal);
              mapRepresentation2.h = num3;
              mapRepresentation2.f = mapRepresentation2.g + num3;
            }
          }
        }
      }
    }
    return (Stack<MapPoint>) null;
  }

  public virtual void update()
  {
    MapPoint mapSize = this.subject.getMapSize();
    this.mapRepresentation = new List<List<Node>>(mapSize.getY());
    for (int row = 0; row < mapSize.getY(); ++row)
    {
      this.mapRepresentation.Add(new List<Node>(mapSize.getX()));
      for (int column = 0; column < mapSize.getX(); ++column)
        this.mapRepresentation[row].Add(new Node(column, row, this.subject));
    }
  }

  private void reset()
  {
    foreach (List<Node> mapRepresentation in this.mapRepresentation)
    {
      foreach (Node node in mapRepresentation)
      {
        node.g = 0.0;
        node.h = 0.0;
        node.visited = false;
        node.previous = (MapPoint) null;
      }
    }
  }

  private Stack<MapPoint> reconstructPath(
    List<List<Node>> nodes,
    MapPoint current,
    MapPoint start)
  {
    // Trace with start A, then B whose previous is A, then goal C whose previous is B. C and B are
    // pushed; then A has no previous and the loop stops, so the start never enters the stack. If
    // the goal is the start, the stack holds just the start.
    Stack<MapPoint> mapPointStack = new Stack<MapPoint>(50);
    do
    {
      mapPointStack.Push(current);
      current = nodes[current.getY()][current.getX()].previous;
    }
    while (current != null && nodes[current.getY()][current.getX()].previous != null);
    return mapPointStack;
  }

  private double calcHeuristic(MapPoint one, MapPoint two) => (double) (Math.Abs(one.getY() - two.getY()) + Math.Abs(one.getX() - two.getX()));
}

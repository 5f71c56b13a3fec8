using System;
using System.Collections.Generic;

/// <summary>
/// Fills the map with walls and random floor flags in a proxy grid; rule1 and rule2 are
/// neighbour-count tests.
/// </summary>
class CaveGenerator:LevelBuilder
{

    delegate bool ruleDelegate(int r1, int r2);

    List<List<bool>> mapProxy;
    List<List<bool>> mapProxyTemp;
    /// <summary>
    /// Needs at least one open tile, or the loop never ends.
    /// </summary>
    public override void buildStartingPoint()
    {
        int x, y;
        do
        {
            y = r.Next(map.Count);
            x = r.Next(map[0].Count);
        }while(map[y][x].blocksMovement());


        start = new MapPoint(x, y);
    }


    public override void buildMap()
    {
        map = new List<List<Tile>>((int)h);
        mapProxy = new List<List<bool>>((int)h);
        mapProxyTemp = new List<List<bool>>((int)h);

        for (uint j = 0; j < h; j++)
        {
            mapProxy.Add(new List<bool>((int)w));
            mapProxyTemp.Add(new List<bool>((int)w));

            map.Add(new List<Tile>((int)w));
            for (uint i = 0; i < w; i++)
            {

                // About 41% of cells start as true: values 0 to 40 out of 0 to 99.
                bool state = r.Next(100) > 40 ? false : true;
                mapProxy[(int)j].Add(state);
                mapProxyTemp[(int)j].Add(state);

                // Every tile starts as a wall, whatever its proxy flag.
                map[(int)j].Add(tileManager.getWallTile("cave"));
            }
        }
    }
    /// <summary>
    /// False only when x is under 5 and y is over 2, e.g. (4, 3) gives false and (4, 2) gives true.
    /// </summary>
    private static bool rule1(int x, int y)
    {
        return (x < 5 && y > 2) ? false : true;
    }
    private static bool rule2(int x, int y)
    {
        return (x < 5) ? false : true;
    }
    /// <summary>
    /// Runs the cellular automaton on mapProxy, where true means wall: rule1 for the first passes,
    /// then rule2, each applied to the count of walls within one step and within two steps of a
    /// cell. Cells off the map count as wall. Only the largest pocket of open cells stays open, and
    /// each of its cells then becomes cave ground.
    /// </summary>
    public override void buildMapContent()
    {
        for (int pass = 0; pass < 7; pass++)
        {
            ruleDelegate rule = pass < 4 ? rule1 : rule2;
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    mapProxyTemp[y][x] = rule(countWalls(x, y, 1), countWalls(x, y, 2));
                }
            }
            List<List<bool>> swap = mapProxy;
            mapProxy = mapProxyTemp;
            mapProxyTemp = swap;
        }
        keepLargestRegion();
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                if (!mapProxy[y][x])
                    map[y][x] = tileManager.getFloorTile("cave");
            }
        }
    }

    /// <summary>
    /// Turns every pocket of open cells in mapProxy back into wall but the largest, with four-way
    /// neighbours as the player moves, so the start, the stairs and the spawns share one region.
    /// </summary>
    private void keepLargestRegion()
    {
        bool[,] seen = new bool[h, w];
        List<MapPoint> largest = new List<MapPoint>();
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                if (mapProxy[y][x] || seen[y, x])
                    continue;
                seen[y, x] = true;
                List<MapPoint> region = new List<MapPoint> { new MapPoint(x, y) };
                for (int i = 0; i < region.Count; i++)
                {
                    int cx = region[i].getX(), cy = region[i].getY();
                    foreach ((int nx, int ny) in new[] { (cx + 1, cy), (cx - 1, cy), (cx, cy + 1), (cx, cy - 1) })
                    {
                        if (nx >= 0 && ny >= 0 && nx < w && ny < h && !mapProxy[ny][nx] && !seen[ny, nx])
                        {
                            seen[ny, nx] = true;
                            region.Add(new MapPoint(nx, ny));
                        }
                    }
                }
                if (region.Count > largest.Count)
                {
                    List<MapPoint> swap = largest;
                    largest = region;
                    region = swap;
                }
                foreach (MapPoint p in region)
                    mapProxy[p.getY()][p.getX()] = true;
            }
        }
    }

    private int countWalls(int x, int y, int reach)
    {
        int walls = 0;
        for (int yy = y - reach; yy <= y + reach; yy++)
        {
            for (int xx = x - reach; xx <= x + reach; xx++)
            {
                if (yy < 0 || xx < 0 || yy >= h || xx >= w || mapProxy[yy][xx])
                    walls++;
            }
        }
        return walls;
    }

    /// <summary>
    /// Stairs go on a random open tile; this loops forever if there is none.
    /// </summary>
    public override void buildExits()
    {
        int x, y;
        bool empty;
        do
        {
            x = r.Next(map[0].Count);
            y = r.Next(map.Count);
            empty = !map[y][x].blocksMovement();
        } while (!empty);

        map[y][x].setFurniture(furnitureManager.getStairs("cave"));
    }
}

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

/*
 * Builds a rectangular arena: a dungeon-floor grid w by h, ringed by cave wall tiles, with the
 * start at its centre and no exits. Besides the player, random monsters and item piles from the
 * base class, one F-Teen-1000 monster is placed on a free tile.
 */
using System;

class ArenaGenerator:LevelBuilder
{
    public override void buildStartingPoint()
    {
        // Integer halving: a 21 by 11 arena starts at (10, 5).
        start = new MapPoint((int)w / 2, (int)h / 2);
    }

    public override void buildMap()
    {
        map = new System.Collections.Generic.List<System.Collections.Generic.List<Tile>>((int)h);
        for (uint j = 0; j < h; j++)
        {
            map.Add(new System.Collections.Generic.List<Tile>((int)w));
            for (uint i = 0; i < w; i++)
            {
                map[(int)j].Add(tileManager.getFloorTile("dungeon"));
            }
        }
    }

    public override void buildMapContent()
    {
        for (uint j = 0; j < h; ++j)
        {
            for (uint i = 0, end = w; i < end; ++i)
            {
                // Only border cells are replaced, so walls close all four edges around the floor.
                if (j == 0 || j == h - 1 || i == 0 || i == end - 1)
                {
                    map[(int)j][(int)i] = tileManager.getWallTile("cave");
                }
            }
        }
    }

    public override void buildExits() { }

    public override void buildEntities()
    {
        base.buildEntities();

        int x, y;

        // Retries random cells until one is open, has no furniture and holds no entity.
        do
        {
            x = r.Next(map[0].Count);
            y = r.Next(map.Count);
        } while (map[y][x].blocksMovement() || map[y][x].getFurniture() != null || map[y][x].getEntity() != null);
        Controller c = entityManager.getNewMonster("F-Teen-1000");
        map[y][x].setEntity(c.getControlledEntity());
        c.getControlledEntity().setCoord(x, y);
        controllers.Add(c);
    }
}

using System;
using System.Collections.Generic;
partial class DungeonGenerator : LevelBuilder
{
    int rw;
    int rh;
    uint minW = 6;
    uint minH = 6;

    
    List<Tile> stairCandidates; 

    int rx;
    int ry;
    public DungeonGenerator()
        : base()
    {
    }

    /// <summary>
    /// The checked area is widened by one tile up and to the left, so a new room cannot touch an
    /// existing one on those sides. Every floor tile is added as a stair candidate.
    /// </summary>
    private bool buildRegularRoom(int w, int h, int x, int y)
    {
        //y-+1 ,x-+1
        if (checkAvailability(w+1, h+1, x-1, y-1))
        {
            for (int yy = y, ymax = y + h; yy < ymax; yy++)
            {
                for (int xx = x, xxmax = x + w; xx < xxmax; xx++)
                {
                    map[yy][xx] = tileManager.getFloorTile("dungeon");
                    stairCandidates.Add(map[yy][xx]);
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when the rectangle lies inside the map, off its outer edge, and is still solid wall.
    /// </summary>
    bool checkAvailability(int w, int h, int x, int y)
    {
        if (x < 1 || y < 1 || x + w > map[0].Count - 1 || y + h > map.Count - 1)
            return false;
        for (int yy = y; yy < y + h; yy++)
        {
            for (int xx = x; xx < x + w; xx++)
            {
                if (!map[yy][xx].blocksMovement())
                    return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Carves a first room, kept in rx, ry, rw and rh, then grows rooms from wall tiles next to open
    /// floor; each new room is joined to the floor through that wall tile, turned into a doorway
    /// with a closed door.
    /// </summary>
    public override void buildMapContent()
    {
        stairCandidates = new List<Tile>();
        do
        {
            rw = (int)minW + r.Next(6);
            rh = (int)minH + r.Next(6);
            rx = r.Next((int)w);
            ry = r.Next((int)h);
        } while (!buildRegularRoom(rw, rh, rx, ry));

        for (int i = 0; i < w * h; i++)
        {
            int x = r.Next((int)w), y = r.Next((int)h);
            int side = checkAdjacent(y, x);
            if (side == -1)
                continue;
            int nw = (int)minW + r.Next(6), nh = (int)minH + r.Next(6);
            // The room goes on the side away from the open neighbour, with the doorway on its edge.
            int nx = side == 2 ? x - nw : side == 3 ? x + 1 : x - r.Next(nw);
            int ny = side == 0 ? y - nh : side == 1 ? y + 1 : y - r.Next(nh);
            if (buildRegularRoom(nw, nh, nx, ny))
            {
                map[y][x] = tileManager.getFloorTile("dungeon");
                Door d = furnitureManager.getDoor();
                map[y][x].setFurniture(d);
                d.setAssociatedTile(map[y][x]);
            }
        }
    }

    /// <summary>
    /// Returns which neighbour is open: 0 below, 1 above, 2 right, 3 left, or -1 if the tile is
    /// itself open or has none. Tiles on row 0 or column 0 are not checked in that direction.
    /// </summary>
    int checkAdjacent(int y, int x)
    {
        int xmax = map[0].Count;
        int ymax = map.Count;
        if (!map[y][x].blocksMovement())
            return -1;
        if (y > 0 )
        {
            if(y<ymax-1 && !map[y+1][x].blocksMovement())
                return 0;

            if(!map[y-1][x].blocksMovement())
                return 1;
        }
        if (x > 0 )
        {
            xmax--;
            if(x<xmax && !map[y][x+1].blocksMovement())
                return 2;
            if(!map[y][x-1].blocksMovement())
                return 3;
        }
        return -1;
    }
    /// <summary>
    /// The centre of the room set in rx, ry, rw and rh, e.g. rw 8 at rx 10 gives x 14.
    /// </summary>
    public override void buildStartingPoint()
    {
        start = new MapPoint(rw / 2 + rx, rh / 2 + ry);
    }

    /// <summary>
    /// Starts as solid wall; rooms are carved in later.
    /// </summary>
    public override void buildMap()
    {
        map = new List<List<Tile>>((int)h);

        for (uint j = 0; j < h; j++)
        {
            map.Add(new List<Tile>((int)w));
            for (uint i = 0; i < w; i++)
            {
                map[(int)j].Add(tileManager.getWallTile("cave"));
            }
        }
    }

    /// <summary>
    /// Needs at least one room built first, since an empty candidate list makes r.Next(0) return 0
    /// and the index throws. The list is dropped afterwards.
    /// </summary>
    public override void buildExits()
    {
        Tile t = stairCandidates[r.Next(stairCandidates.Count)];
        stairCandidates = null;
        t.setFurniture(furnitureManager.getStairs("dungeon"));
    }
}

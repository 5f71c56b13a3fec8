/*
 * Singleton that hands out new tiles by theme, each a copy of a randomly chosen wall or ground
 * prototype read by the tile parser, so setting a tile's blocking, entity or furniture leaves the
 * prototypes unchanged.
 */
using System;
using System.Collections.Generic;

class TileManager
{
    Dictionary<string,Dictionary<string,List<Tile>>> tilesTheme;

    private static TileManager singleton=null;

    private unsafe ImageManager* im;
    private ItemManager itemManager;
    private FurnitureManager furnitureManager;
    public Random r;
    private unsafe TileManager()
    {
        tilesTheme = new TileParser().getTiles();
        im = Module1.getImageManager();
        itemManager = ItemManager.getInstance();
        furnitureManager = FurnitureManager.getInstance();
        r = new Random();
    }

    public Tile getWallTile(string s)
    {
        // An unknown theme or a theme with no wall entry throws KeyNotFoundException.
        int i=r.Next(tilesTheme[s]["wall"].Count);
        return new Tile(tilesTheme[s]["wall"][i]);
    }

    public Tile getFloorTile(string s)
    {
        int i = r.Next(tilesTheme[s]["ground"].Count);
        return new Tile(tilesTheme[s]["ground"][i]);
    }
    public static TileManager getInstance()
    {
        if (singleton == null)
        {
            singleton = new TileManager();
        }
        return singleton;
    }
}

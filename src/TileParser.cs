using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Reads the prototype tiles of tiles.xml, grouped by theme and then by kind, "wall" or "ground";
/// walls block movement.
/// </summary>
class TileParser : XMLDocumentParser
{
    protected Dictionary<string, Dictionary<string, List<Tile>>> tiles = new Dictionary<string, Dictionary<string, List<Tile>>>();
    public TileParser()
    {
        loadDocument("../resources/data/tiles.xml", "//tile");
    }

    protected override void retrieveData(XmlNode n)
    {
        string theme = n.Attributes["theme"].Value;
        string kind = n.Attributes["kind"].Value;
        Tile t = new Tile(kind == "wall");
        readLook(n, t);
        if (!tiles.ContainsKey(theme))
        {
            tiles.Add(theme, new Dictionary<string, List<Tile>>());
        }
        if (!tiles[theme].ContainsKey(kind))
        {
            tiles[theme].Add(kind, new List<Tile>());
        }
        tiles[theme][kind].Add(t);
    }

    public Dictionary<string, Dictionary<string, List<Tile>>> getTiles()
    {
        return tiles;
    }
}

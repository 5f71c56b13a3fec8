/*
 * Reads player definitions and stores each entity in a player controller under its name.
 */
using System.Xml;

class PlayerParser:EntityParser
{
    public PlayerParser()
    {
        loadDocument("../resources/data/playerStats.xml", "//player");
    }
    protected override void aditionalProcess(XmlNode n, string name, Entity e)
    {
        entityHash.Add(name, new PlayerController(e));
    }
}

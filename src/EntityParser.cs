/*
 * Base for parsers that turn each selected XML node into an Entity and store a controller for it
 * under the node's name attribute; subclasses choose the controller in aditionalProcess.
 */
using System.Xml;
using System.Collections.Generic;

abstract class EntityParser : XMLDocumentParser
{
    protected unsafe ImageManager* im=Module1.getImageManager();
    /// <summary>
    /// Filled by the subclasses; a repeated name throws, because Dictionary.Add rejects duplicate
    /// keys.
    /// </summary>
    protected Dictionary<string, Controller> entityHash = new Dictionary<string,Controller>();
    public EntityParser()
    { }

    public Dictionary<string, Controller> getDictionary()
    {
        return entityHash;
    }
    abstract protected void aditionalProcess(XmlNode n,string name,Entity e);

    /// <summary>
    /// Makes one entity of the node, with its weapon, look, abilities and factions, and hands it on
    /// to aditionalProcess.
    /// </summary>
    protected override void retrieveData(XmlNode n)
    {
        string name = n.Attributes["name"].Value;
        XmlNode w = n.SelectSingleNode("weapon");
        Weapon weapon = new Weapon(number(w, "damage"), number(w, "range"), w.Attributes["name"].Value);
        // Ability and faction become lists of the matching child elements' text in document order,
        // empty when there are none.
        Entity e = new Entity(name, number(n, "hp"), number(n, "maxhp"), number(n, "los"), number(n, "speed"), texts(n, "ability"), texts(n, "faction"), weapon);
        readLook(n, e);
        aditionalProcess(n, name, e);
    }

    private static List<string> texts(XmlNode n, string element)
    {
        List<string> l = new List<string>();
        foreach (XmlNode t in n.SelectNodes(element))
        {
            l.Add(t.InnerText);
        }
        return l;
    }
}

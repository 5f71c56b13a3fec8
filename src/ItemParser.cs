/*
 * Reads item nodes from the items file into prototypes keyed by name, each given its image and
 * colour.
 */
using System.Collections.Generic;
using System.Xml;

class ItemParser:XMLDocumentParser
{
    protected unsafe ImageManager* im=Module1.getImageManager();
    protected Dictionary<string, Item> items=new Dictionary<string,Item>();
    public unsafe ItemParser()
    {
        loadDocument("../resources/data/items.xml", "//item");
    }

    /// <summary>
    /// A weapon or a healing item, by the node's "kind" attribute.
    /// </summary>
    protected override void retrieveData(XmlNode n)
    {
        string name = n.Attributes["name"].Value;
        Item i;
        // Any kind other than weapon yields a healing item read from the heal attribute.
        if (n.Attributes["kind"].Value == "weapon")
        {
            i = new Weapon(number(n, "damage"), number(n, "range"), name);
        }
        else
        {
            i = new HealingItem(number(n, "heal"), name);
        }
        readLook(n, i);
        // A repeated name throws, because Dictionary.Add rejects duplicate keys.
        items.Add(name, i);
    }

    public Dictionary<string, Item> getItems()
    {
        return items;
    }
}

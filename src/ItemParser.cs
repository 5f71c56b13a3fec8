using System.Collections.Generic;

class ItemParser:XMLDocumentParser
{
    protected unsafe ImageManager* im=Module1.getImageManager();
    protected Dictionary<string, Item> items=new Dictionary<string,Item>();
    /// <summary>
    /// Loads items.xml with "//item", and every match goes to retrieveData.
    /// </summary>
    public unsafe ItemParser()
    {
        loadDocument("../resources/data/items.xml", "//item");
    }

    public Dictionary<string, Item> getItems()
    {
        return items;
    }
}

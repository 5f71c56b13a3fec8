using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Collects one prototype controller per entity name. A repeated name makes Dictionary.Add throw.
/// </summary>
abstract class EntityParser : XMLDocumentParser
{
    protected unsafe ImageManager* im=Module1.getImageManager();
    protected Dictionary<string, Controller> entityHash = new Dictionary<string,Controller>();
    public EntityParser()
    { }

    public Dictionary<string, Controller> getDictionary()
    {
        return entityHash;
    }
    abstract protected void aditionalProcess(XmlNode n,string name,Entity e);
}

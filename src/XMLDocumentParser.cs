using System.Xml;

abstract class XMLDocumentParser
{
    protected XmlDocument xmlDoc = new XmlDocument();
    protected XmlNodeList list;
    public XMLDocumentParser() 
    {
       
    }
    /// <summary>
    /// The resolver is cleared so loading resolves no external resources. Every node that matches
    /// rootNode is handed to retrieveData in document order.
    /// </summary>
    protected void loadDocument(string file, string rootNode)
    {
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(file);
        
        list = xmlDoc.SelectNodes(rootNode);
        foreach (XmlNode node in list)
        {
            retrieveData(node);
        }
    }

    abstract protected void retrieveData(XmlNode n);
}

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

    /// <summary>
    /// Gives d the image named by the node's "image" attribute and the colour of its "color"
    /// attribute, written as red,green,blue.
    /// </summary>
    protected unsafe void readLook(XmlNode n, DrawableObject d)
    {
        d.setImage(Module1.getImageManager()->getImage(n.Attributes["image"].Value));
        string[] rgb = n.Attributes["color"].Value.Split(',');
        d.setColor(Native.newColor(byte.Parse(rgb[0]), byte.Parse(rgb[1]), byte.Parse(rgb[2])));
    }

    protected static int number(XmlNode n, string attribute)
    {
        return int.Parse(n.Attributes[attribute].Value);
    }
}

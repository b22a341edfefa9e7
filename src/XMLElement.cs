using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// One element of a parsed XML document: its name, attributes, child elements and text content.
/// A new element is empty: no name, no children, empty content.
/// </summary>
public class XMLElement
{
    private string name;
    private Hashtable attributes = new Hashtable();
    private ArrayList children = new ArrayList();
    private string contents = string.Empty;

    /// <summary>
    /// Reads the whole document into this element as its root; a malformed document throws
    /// XMLParseException.
    /// </summary>
    public void parseFromReader(TextReader reader)
    {
        try
        {
            Fill(XElement.Load(reader));
        }
        catch (XmlException e)
        {
            throw new XMLParseException(null, e.LineNumber, e.Message);
        }
    }

    void Fill(XElement element)
    {
        name = element.Name.LocalName;
        foreach (XAttribute attribute in element.Attributes())
        {
            attributes[attribute.Name.LocalName] = attribute.Value;
        }
        foreach (XElement child in element.Elements())
        {
            XMLElement childElement = new XMLElement();
            childElement.Fill(child);
            children.Add(childElement);
        }
        if (!element.HasElements)
        {
            contents = element.Value.Trim();
        }
    }

    public string getName()
    {
        return name;
    }

    public ArrayList getChildren()
    {
        return children;
    }

    public int countChildren()
    {
        return children.Count;
    }

    public IEnumerator enumerateChildren()
    {
        return children.GetEnumerator();
    }

    public string getContent()
    {
        return contents;
    }

    /// <summary>
    /// Null when the element has no such attribute.
    /// </summary>
    public object getAttribute(string name)
    {
        return attributes[name];
    }
}

// Stand-in for the XMLParser plug-in's XMLParser: turns XML text into an XMLNode tree (parsed with System.Xml).
using System.Xml;

public class XMLParser
{
    /// <summary>
    /// Returns the node above the document's root element, so paths start with the root's name,
    /// as in "ROOT>0>table". A leading byte-order mark (kept by some text reads) is skipped.
    /// </summary>
    public XMLNode Parse(string content)
    {
        XmlDocument document = new XmlDocument();
        document.LoadXml(content.TrimStart('\uFEFF'));
        return new XMLNode(document);
    }
}

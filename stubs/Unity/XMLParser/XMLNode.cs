// Stand-in for the XMLParser plug-in's XMLNode: reads a parsed tree by paths like "ROOT>0>table>3>@id".
using System.Collections.Generic;
using System.Xml;

public class XMLNode
{
    private readonly XmlNode node;

    internal XMLNode(XmlNode node)
    {
        this.node = node;
    }

    public XMLNodeList GetNodeList(string path)
    {
        return GetObject(path) as XMLNodeList;
    }

    public string GetValue(string path)
    {
        return GetObject(path) as string;
    }

    /// <summary>
    /// Walks the path one step at a time: a name gives the child elements of that name, a number
    /// picks one node of that list, "@name" gives an attribute's value. A step that finds nothing
    /// gives null (a name with no such children gives an empty list).
    /// </summary>
    private object GetObject(string path)
    {
        object current = this;
        foreach (string step in path.Split('>'))
        {
            XMLNode xmlNode = current as XMLNode;
            XMLNodeList list = current as XMLNodeList;
            int index;
            if (list != null && int.TryParse(step, out index))
            {
                current = index >= 0 && index < list.Count ? list[index] : null;
            }
            else if (xmlNode != null && step.StartsWith("@"))
            {
                XmlAttribute attribute = xmlNode.node.Attributes == null ? null : xmlNode.node.Attributes[step.Substring(1)];
                current = attribute == null ? null : attribute.Value;
            }
            else if (xmlNode != null)
            {
                List<XMLNode> children = new List<XMLNode>();
                foreach (XmlNode child in xmlNode.node.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element && child.Name == step)
                        children.Add(new XMLNode(child));
                }
                current = new XMLNodeList(children);
            }
            else
            {
                return null;
            }
        }
        return current;
    }
}

// Stand-in for the XMLParser plug-in's XMLNodeList: the elements of one name under a node, in document order.
using System.Collections.Generic;

public class XMLNodeList
{
    private readonly List<XMLNode> nodes;

    internal XMLNodeList(List<XMLNode> nodes)
    {
        this.nodes = nodes;
    }

    public int Count
    {
        get { return nodes.Count; }
    }

    internal XMLNode this[int index]
    {
        get { return nodes[index]; }
    }
}

/*
 * Reads the inner text of chosen child elements of one XML element into a dictionary keyed by
 * element name. A node entry keeps the first match, and a nodeList entry keeps all matches in
 * document order. A missing node falls back to its DefaultValue, and without one the method
 * throws.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace torneTec.EIF.Tools
{
    public static class XMLImporter
    {
        public enum XMLNodeImportType { node, nodeList }

        public record XMLImportSchema(string Name, XMLNodeImportType Type, string DefaultValue = null);

        /// <summary>
        /// liest die Inhalte der im Schema genannten Kindelemente eines XML-Knotens
        /// </summary>
        /// <exception cref="XmlException">ein einzelnes Element ohne Vorgabewert fehlt</exception>
        public static Dictionary<string, List<string>> GetXMLContent(XmlElement xNode, XMLImportSchema[] schema)
        {
            var content = new Dictionary<string, List<string>>();
            foreach (var entry in schema)
            {
                // Names must match exactly, and InnerText is kept untrimmed, so " A " stays " A ".
                var values = xNode.ChildNodes.OfType<XmlElement>().Where(e => e.Name == entry.Name)
                    .Take(entry.Type == XMLNodeImportType.node ? 1 : int.MaxValue).Select(e => e.InnerText).ToList();
                if (values.Count == 0 && entry.Type == XMLNodeImportType.node)
                {
                    if (entry.DefaultValue == null)
                        throw new XmlException($"Dem Knoten '{xNode.Name}' fehlt das Element '{entry.Name}'");
                    values.Add(entry.DefaultValue);
                }
                // Two schema entries with the same Name make Add throw ArgumentException.
                content.Add(entry.Name, values);
            }
            return content;
        }
    }
}

/*
 * Turns XML elements that describe a TSystem into data objects. The node-list overload calls the
 * element overload once per element. That overload reads the fields named in the static schema
 * through XMLImporter, converts the Flags and CPU crystal frequency values, and hands everything
 * to the string overload. The string overload looks up the "torneTec_EIF_TSystem" generator,
 * taking it from the Handle container if one is registered there and otherwise from the data
 * kernel's DataAspect.
 */
using torneTec.EIF.Tools;
using System;
using System.Collections.Generic;
using System.Xml;
using TorneTec.Hbc.Data;
using System.Xml.Schema;
using torneTec.EIF.Datahandler.TSystem.Properties;
using torneTec.EIF.Dataobject.Definitions.TSystem;

namespace torneTec.EIF.Datahandler.TSystem.Functions
{
    public  class TSystem
    {
        /// <summary>
        /// The element overload takes the first entry of each list for Name, Version,
        /// BaseSystemName and CPUCrystalFrequency, but joins every Flags entry.
        /// </summary>
        static XMLImporter.XMLImportSchema[] torneTec_EIF_TSystemType = new XMLImporter.XMLImportSchema[]
        {
            new XMLImporter.XMLImportSchema("Name",  XMLImporter.XMLNodeImportType.node ),
			new XMLImporter.XMLImportSchema("Version",XMLImporter.XMLNodeImportType.node ),
            new XMLImporter.XMLImportSchema("BaseSystemName", XMLImporter.XMLNodeImportType.node, String.Empty),
            new XMLImporter.XMLImportSchema("CPUCrystalFrequency", XMLImporter.XMLNodeImportType.node, String.Empty),
            new XMLImporter.XMLImportSchema("Flags", XMLImporter.XMLNodeImportType.nodeList),
           
        };

        /// -------------------------------------------------------------------
        /// <summary>
        /// importiert die TSystems aus einer XML-Liste
        /// </summary>
        /// <param name="xNodes">Nodeliste, aus der die TSystems importiert werden</param>
        /// <returns>Die Liste der erzeugten TSystems</returns>
        /// -------------------------------------------------------------------
        public static List<TorneTec.Hbc.Data.IObjectBase> Generate(Container Handle, XmlNodeList xNodes, Container flags)
        {
            List<TorneTec.Hbc.Data.IObjectBase> returnValue;

            returnValue = new List<TorneTec.Hbc.Data.IObjectBase>();
            // The foreach casts each node to XmlElement, so a node of any other kind in the list
            // throws InvalidCastException.
            foreach (XmlElement xNode in xNodes)
            {
                // Results keep the order of the nodes in xNodes.
                returnValue.Add(TSystem.Generate(Handle, xNode, flags));
            }

            return returnValue;
        }

        public static IObjectBase Generate(Container Handle, XmlElement xNode, Container flags)
        {
            Dictionary<string, List<string>> ret = XMLImporter.GetXMLContent(xNode, torneTec_EIF_TSystemType);

            // Enum.Parse accepts a comma-separated list of names and combines them, so Flags
            // entries "A" and "B" become "A,B" and then A | B; an unknown name throws
            // ArgumentException.
            string flagNames = ArrayHandler.ArrayToString<string>(ret["Flags"], ",", s => s);
            // With no Flags entries the joined string is empty and the system gets Flags.None.
            Flags TSystemFlags = string.IsNullOrEmpty(flagNames) ? Flags.None : (Flags)Enum.Parse(typeof(Flags), flagNames);
            // This value is kept when the CPUCrystalFrequency node gives an empty string.
            uint cpuCrystalFrequency = 20000000;
            if (!string.IsNullOrEmpty(ret["CPUCrystalFrequency"][0]))
                cpuCrystalFrequency = uint.Parse(ret["CPUCrystalFrequency"][0], System.Globalization.NumberStyles.Integer);
            return TSystem.Generate(Handle, ret["Name"][0], ret["Version"][0], ret["BaseSystemName"][0], cpuCrystalFrequency, TSystemFlags, flags);
        }

        /// ------------------------------------------------------------------
        /// <summary>
        /// Erstellt ein neues TSystem
        /// </summary>
        /// <returns>TSystem</returns>
        /// ------------------------------------------------------------------
        public static IObjectBase Generate(Container Handle, string name, string version,string baseSystemName,uint cpuCrystalFrequency, Flags TSystemFlags, Container flags)
        {
            // Access is fetched first because the fallback lookup below needs its DataAspect.
            Access dataKernel = Handle.Get<Access>();

            // A generator registered in the Handle container takes precedence over the DataAspect
            // one.
            IGenerator<IObjectBase> iGenTSystem = Handle.Get<IGenerator<IObjectBase>>("torneTec_EIF_TSystem") ??
                                                   dataKernel.DataAspect.GetGenerator<IObjectBase>("torneTec_EIF_TSystem");

            // The generator receives the values by position, so this array order is what it relies
            // on.
            return iGenTSystem.Generate(new object[] { name, version, baseSystemName, cpuCrystalFrequency, TSystemFlags });
        }

        public override string ToString()
        {
            // Returns a fixed identifier, the same for every instance.
            return "torneTec_EIF_Datahandler_Function_TSystem";
        }
    }
}

// Übernimmt den Teil des Hosts: lädt den Datenhandler in den Kern und importiert die TSystems einer XML-Datei.
using System.Xml;
using torneTec.EIF.Datahandler.TSystem.Generator;
using torneTec.EIF.Dataobject.Definitions.TSystem;
using TorneTec.Hbc.Data;

var access = new Access(typeof(TSystemGen).Assembly);
var handle = new Container();
// The handle hands this Access as "Datakernel" to both the generator and the relation accessor
// below.
handle.Add("Datakernel", access);
var generator = access.DataAspect.GetGenerator<IObjectBase>("torneTec_EIF_Datahandler_TSystem", handle, new Container());
var document = new XmlDocument();
// args[0] is the XML path; with no arguments, indexing throws.
document.Load(args[0]);
// With n = 1 the tests expect one system per TSystem element.
var systems = generator.GenerateMultiple(1, new object[] { document.DocumentElement.SelectNodes("TSystem") });

var relation = access.DataAspect.GetRelationAccessor("torneTec_EIF_Datahandler_TSystem", handle);
var name = access.DataAspect.GetDataAccessor<string>("Name");
var version = access.DataAspect.GetDataAccessor<string>("Version");
var frequency = access.DataAspect.GetDataAccessor<uint>("CPUCrystalFrequency");
var flags = access.DataAspect.GetDataAccessor<uint>("Flags");
foreach (var system in systems)
{
    // Children are the systems naming this one as base; with only None defined, nonzero flags
    // print as a number.
    Console.WriteLine($"{name.GetValue(system)} {version.GetValue(system)}, {frequency.GetValue(system)} Hz, Flags {(Flags)flags.GetValue(system)}, "
        + $"Basis von: {string.Join(", ", relation.GetChildren(system).Select(name.GetValue))}");
}

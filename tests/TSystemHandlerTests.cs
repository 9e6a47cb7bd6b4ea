/*
 * Drive the TSystem data handler through an Access built from the assembly holding TSystemGen, set
 * up like the example host. xUnit creates a new instance per test, so no Access, relation or
 * generator is shared between tests. Systems come from XML node lists, single elements or plain
 * values. The tests check stored values and base links through the relation and through its
 * Inverse.
 */
using System.Xml;
using torneTec.EIF.Datahandler.TSystem.Generator;
using torneTec.EIF.Dataobject.Definitions.TSystem;
using TorneTec.Hbc.Data;
using Xunit;

public class TSystemHandlerTests
{
    readonly Access access = new Access(typeof(TSystemGen).Assembly);
    readonly Container handle = new Container();
    readonly IGenerator<IObjectBase> generator;

    public TSystemHandlerTests()
    {
        handle.Add("Datakernel", access);
        generator = access.DataAspect.GetGenerator<IObjectBase>("torneTec_EIF_Datahandler_TSystem", handle, new Container());
    }

    static XmlElement Xml(string systems)
    {
        var document = new XmlDocument();
        document.LoadXml($"<TSystems>{systems}</TSystems>");
        return document.DocumentElement;
    }

    /// <summary>
    /// name is inserted as raw XML, so TSystem("") yields an element without Name; each system gets
    /// Version 1.
    /// </summary>
    static string TSystem(string name, string more = "") => $"<TSystem>{name}<Version>1</Version>{more}</TSystem>";

    T Value<T>(string name, IObjectBase system) => access.DataAspect.GetDataAccessor<T>(name).GetValue(system);

    string[] Names(IEnumerable<IObjectBase> systems) => systems.Select(system => Value<string>("Name", system)).ToArray();

    IRelationAccessor Relation(string name) => access.DataAspect.GetRelationAccessor(name, handle);

    [Fact]
    public void ListInReverseOrderLinksEachSystemToItsBase()
    {
        var list = Xml(TSystem("<Name>C</Name>", "<BaseSystemName>B</BaseSystemName>")
            + TSystem("<Name>B</Name>", "<BaseSystemName>A</BaseSystemName><CPUCrystalFrequency>16000000</CPUCrystalFrequency>")
            + TSystem("<Name>A</Name>", "<Flags>None</Flags><Flags>None</Flags>")).SelectNodes("TSystem");

        // Each base comes after the systems built on it, yet n = 1 with three elements is expected
        // to give three linked systems.
        var systems = generator.GenerateMultiple(1, new object[] { list }).ToArray();

        Assert.Equal(new[] { "C", "B", "A" }, Names(systems));
        Assert.Equal("1", Value<string>("Version", systems[0]));
        // B keeps its own 16000000, while C, which has none, is expected to get 20000000.
        Assert.Equal(new uint[] { 20000000, 16000000 }, systems.Take(2).Select(system => Value<uint>("CPUCrystalFrequency", system)));
        var relation = Relation("torneTec_EIF_Datahandler_TSystem");
        Assert.Equal(new[] { "A" }, Names(relation.TopNodes));
        Assert.Equal(new[] { "B" }, Names(relation.GetChildren(systems[2])));
        Assert.Equal(new[] { "C" }, Names(relation.GetChildren(systems[1])));
        // The Inverse suffix swaps parent and child, making C the top node; both lookups must
        // return the same instance.
        var inverse = Relation("torneTec_EIF_Datahandler_TSystemInverse");
        Assert.Same(inverse, Relation("torneTec_EIF_Datahandler_TSystemInverse"));
        Assert.Equal(new[] { "C" }, Names(inverse.TopNodes));
        Assert.Equal(new[] { "B" }, Names(inverse.GetChildren(systems[0])));
    }

    [Fact]
    public void ElementAndValuesAreLinkedToABaseMadeBefore()
    {
        var baseSystem = generator.Generate(new object[] { Xml(TSystem("<Name>A</Name>")).FirstChild });

        // One element with n = 2 is expected to give two B systems, both under A despite the
        // spaces around " A ".
        var fromElement = generator.GenerateMultiple(2, new object[] { Xml(TSystem("<Name>B</Name>", "<BaseSystemName> A </BaseSystemName>")).FirstChild }).ToArray();
        // Plain values in the order name, version, base name, uint frequency and Flags; C is
        // expected under the later B.
        var fromValues = generator.Generate(new object[] { "C", "1", "B", 12000000u, Flags.None });

        var relation = Relation("torneTec_EIF_Datahandler_TSystem");
        Assert.Equal(new[] { "B", "B" }, Names(relation.GetChildren(baseSystem)));
        Assert.Equal(new[] { "C" }, Names(relation.GetChildren(fromElement[1])));
        Assert.Equal(12000000u, Value<uint>("CPUCrystalFrequency", fromValues));
    }

    [Fact]
    public void MissingNameOrArgumentsThatFitNoUsageAreRefused()
    {
        var error = Assert.Throws<XmlException>(() => generator.Generate(new object[] { Xml(TSystem("")).FirstChild }));
        Assert.Contains("Name", error.Message);
        // Three values fit no usage, so ArgumentException is expected.
        Assert.Throws<ArgumentException>(() => generator.Generate(new object[] { "C", "1", "B" }));
    }
}

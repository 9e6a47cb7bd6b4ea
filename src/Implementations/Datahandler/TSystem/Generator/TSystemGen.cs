/*
 * Registers a provider under "torneTec_EIF_Datahandler_TSystem" that wraps the supplied argument
 * list in a new TSystemGenerator on every call.
 */
using System.Collections;
using TorneTec.Hbc.Data.Management;
namespace torneTec.EIF.Datahandler.TSystem.Generator {
    [Generator("torneTec_EIF_Datahandler_TSystem")]
    public class TSystemGen {
        [GeneratorProvider("torneTec_EIF_Datahandler_TSystem")]
        public static TorneTec.Hbc.Data.IGenerator<TorneTec.Hbc.Data.IObjectBase> TSystemGenerator(IInitializationInfo initInfo, IList args) {
            return new TSystemGenerator(args);
        }
    }
}

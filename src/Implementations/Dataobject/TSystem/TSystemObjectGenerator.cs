/*
 * Builds TSystem data objects from values given by position and adds each one as a node of the
 * "torneTec_EIF_TSystem" relation with a null parent. The provider ignores its args and keeps only
 * the DataAspect for the lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Helpers.Generator;
using TorneTec.Hbc.Data.Management;

namespace torneTec.EIF.Dataobject.Definitions.TSystem
{
    [Generator("torneTec_EIF_TSystem")]
    public class TSystemObjectGenerator : GeneratorBase<IObjectBase>
    {
        readonly DataAspect dataAspect;

        TSystemObjectGenerator(IInitializationInfo initInfo)
        {
            dataAspect = initInfo.Access.DataAspect;
        }

        [GeneratorProvider("torneTec_EIF_TSystem")]
        public static GeneratorBase<IObjectBase> TSystemGenerator(IInitializationInfo initInfo, IList args)
        {
            return new TSystemObjectGenerator(initInfo);
        }

        /// <summary>
        /// Erzeugt TSystems und legt sie als Knoten der Relation torneTec_EIF_TSystem ab
        /// </summary>
        /// <param name="args">[Name, Version, Basissystem, CPU-Quarzfrequenz, <see cref="Flags"/>]</param>
        public override IEnumerable<IObjectBase> GenerateMultiple1(int n, IList args)
        {
            var relation = dataAspect.GetRelationAccessor("torneTec_EIF_TSystem");
            var systems = new List<IObjectBase>();
            // Every one of the n objects gets the same values; n <= 0 returns an empty list.
            for (int i = 0; i < n; i++)
            {
                var system = new ObjectBase();
                // The string cast throws InvalidCastException for a non-string and passes null
                // through.
                foreach (var (name, value) in new[] { ("Name", args[0]), ("Version", args[1]), ("BaseSystemName", args[2]) })
                    dataAspect.GetDataAccessor<string>(name).SetValue(system, (string)value);
                // Unboxing needs a boxed uint: 12000000u works, while an int 12000000 throws.
                dataAspect.GetDataAccessor<uint>("CPUCrystalFrequency").SetValue(system, (uint)args[3]);
                // Convert.ToUInt32 also takes a Flags value or an int; negatives throw
                // OverflowException.
                dataAspect.GetDataAccessor<uint>("Flags").SetValue(system, Convert.ToUInt32(args[4]));
                relation.Add(null, system);
                systems.Add(system);
            }
            return systems;
        }
    }
}

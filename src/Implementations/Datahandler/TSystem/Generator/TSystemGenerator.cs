using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using torneTec.EIF.Tools;
using torneTec.EIF.Datahandler.TSystem.Properties;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Helpers.Generator;

namespace torneTec.EIF.Datahandler.TSystem.Generator
{
    public class TSystemGenerator : GeneratorBase<IObjectBase>
    {
        Access dataKernel;
        Access dataManagement;
        IDataAccessor<string> iDatName;
        IDataAccessor<string> iDatBaseSystemName;
        IDataAccessor<uint> iDatCPUCrystalFrequency;
        IDataAccessor<uint> iDatFlags;
        IGenerator<IObjectBase> iGenTSystem;
        IRelationAccessor iRelTSystem;        

        private Container Handle;
        private Container Flags;

        /// <summary>
        /// CheckArgumentSchema takes the first usage that fits and ignores trailing arguments. The
        /// value usage needs all five, so three strings fit none.
        /// </summary>
        static Type[][] Usages = new Type[][] { 
            new Type[] {typeof(XmlNodeList)}, 
            new Type[] {typeof(XmlElement)},
            new Type[] {typeof(string), typeof(string), typeof(string), typeof(uint), typeof(Dataobject.Definitions.TSystem.Flags) } };

        public TSystemGenerator(IList args)
        {
            // args[0] is the handle and args[1] the flags container; a cast throws if either is
            // not a Container.
            Handle = ((Container)args[0]).Clone();
            Flags = ((Container)args[1]).Clone();
            InitAccessors();
        }

        void InitAccessors()
        {
            dataKernel = Handle.Get<Access>("Datakernel");
            dataManagement = Handle.Get<Access>();

            iDatName = dataManagement.DataAspect.GetDataAccessor<string>("Name");
            iDatBaseSystemName = dataManagement.DataAspect.GetDataAccessor<string>("BaseSystemName");
            iDatCPUCrystalFrequency = dataManagement.DataAspect.GetDataAccessor<uint>("CPUCrystalFrequency");
            iDatFlags = dataManagement.DataAspect.GetDataAccessor<uint>("Flags");
            iGenTSystem = dataManagement.DataAspect.GetGenerator<IObjectBase>("torneTec_EIF_TSystem", Handle);
            iRelTSystem = dataManagement.DataAspect.GetRelationAccessor("torneTec_EIF_TSystem", Handle);
        }


        /// <summary>
        /// Erzeugt TSystems
        /// </summary>
        /// <param name="n">Anzahl der zu erzeugenden Objekte</param>
        /// <param name="args">
        ///     [<see cref="XmlNodeList"/>]: erstellt die in einer Liste von XML-Knoten beschriebenen TSystems
        ///     [<see cref="XmlElement"/>]: erstellt das im XML-Knoten beschriebene TSystem
        ///     [<see cref="string"/>, <see cref="string"/>, <see cref="string"/>, <see cref="uint"/>, Flags]: erstellt ein TSystem aus Name, Version, Basissystem, CPU-Quarzfrequenz und Flags
        /// </param>
        /// <returns></returns>
        public override IEnumerable<IObjectBase> GenerateMultiple1(int n, IList args)
        {
            List<IObjectBase> returnValue = new List<IObjectBase>();
            int index = ArgumentParser.CheckArgumentSchema(args, Usages);
            switch (index)
            {
                // A node list ignores n and makes one system per element.
                case 0:
                    returnValue = Functions.TSystem.Generate(Handle, (XmlNodeList)args[0], Flags);
                    break;
                case 1:
                    // The same element or the same values give n separate systems.
                    for (int i = 0; i < n; i++)
                    {
                        returnValue.Add(Functions.TSystem.Generate(Handle, (XmlElement)args[0], Flags));
                    }
                    break;
                case 2:
                    for (int i = 0; i < n; i++)
                    {
                        returnValue.Add(Functions.TSystem.Generate(Handle, (string)args[0], (string)args[1], (string)args[2], (uint)args[3],(Dataobject.Definitions.TSystem.Flags) args[4], Flags));

                    }
                    break;
            }

            // Linking runs only after every system of this call exists, so a base listed after its
            // child in the same list is still found.
            foreach (IObjectBase Obj in returnValue)
            {
                // Base names are trimmed, so " A " finds A. The value is never null here: XML
                // defaults it to empty, and a null argument fits no usage.
                var baseSystemName = iDatBaseSystemName.GetValue(Obj).Trim();
                // An empty base name leaves the system unlinked.
                if ("" != baseSystemName)
                {
                    // CONTAINER Clean uebernahme aus vorhandenem
                    IRelationAccessor iRelNameable = Handle.Get<IRelationAccessor>("torneTec_EIF_TSystem") ?? dataManagement.DataAspect.GetRelationAccessor("torneTec_EIF_TSystem");

                    // This container only hands the relation to NameableRelation under
                    // "torneTec_EIF_Nameable"; it is disposed after the lookup.
                    using (var container = Handle.Clone())
                    {
                        container.Add("torneTec_EIF_Nameable", iRelNameable);

                        // NameableRelation reads the container as args[0] and the base name as
                        // args[1].
                        IRelationAccessor iRel = dataManagement.DataAspect.GetRelationAccessor("torneTec_EIF_Nameable", container, baseSystemName, Flags);

                        // Every system carrying the base name becomes a parent, including systems
                        // made in earlier calls, so two systems named B both get the child. No
                        // match leaves the system unlinked without error.
                        foreach (var Node in iRel.TopNodes)
                        {
                            iRelTSystem.Add(Node, Obj);
                        }
                    }
                }
            }

            return returnValue;
        }

        public override string ToString()
        {
            return "torneTec_EIF_Datahandler_TSystem";
        }
    }
}

/*
 * Wraps the relation that the container in args[0] holds under "torneTec_EIF_Nameable" and filters
 * it by the name in args[1], reading each node's "Name" value. Only Nodes and TopNodes apply the
 * filter, and both return the same list. GetChildren and Add go straight to the wrapped relation,
 * so children and added nodes are not filtered.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Management;

namespace torneTec.EIF.Dataobject.Definitions.Nameable
{
    /// <summary>
    /// die Knoten der Relation, die der Container unter "torneTec_EIF_Nameable" hält, die den gesuchten Namen tragen
    /// </summary>
    [RelationAccessor("torneTec_EIF_Nameable")]
    public class NameableRelation : IRelationAccessor
    {
        readonly IRelationAccessor relation;
        readonly IDataAccessor<string> iDatName;
        readonly string name;

        NameableRelation(IInitializationInfo initInfo, IList args)
        {
            relation = ((Container)args[0]).Get<IRelationAccessor>("torneTec_EIF_Nameable");
            iDatName = initInfo.Access.DataAspect.GetDataAccessor<string>("Name");
            name = (string)args[1];
        }

        [RelationAccessorProvider("torneTec_EIF_Nameable")]
        public static IRelationAccessor NameableRelationAccessor(IInitializationInfo initInfo, IList args)
        {
            return new NameableRelation(initInfo, args);
        }

        public IEnumerable<IObjectBase> TopNodes => Nodes;

        /// <summary>
        /// Filtered again on each read and copied to a list; == compares ordinally and
        /// case-sensitively.
        /// </summary>
        public IEnumerable<IObjectBase> Nodes => relation.Nodes.Where(node => iDatName.GetValue(node) == name).ToList();

        public IEnumerable<IObjectBase> GetChildren(IObjectBase node) => relation.GetChildren(node);

        public void Add(IObjectBase parent, IObjectBase child) => relation.Add(parent, child);
    }
}

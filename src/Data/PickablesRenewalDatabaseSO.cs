/*
 * Database of renewal groups that resolves which group a given item scheme belongs to.
 */
using System.Linq;
using UnityEngine;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Items.Data;

namespace ElleLia.VF.Extraction.Data
{
    [CreateAssetMenu(menuName = "Databases/Extraction/Pickables Renewal Database",
        fileName = "Pickables_Renewal_Database")]
    public class PickablesRenewalDatabaseSO : DatabaseSO<PickablesRenewalGroupSO>
    {
        [field: SerializeField]
        public override PickablesRenewalGroupSO[] Elements { get; set; }

        /// <summary>
        /// Scans the groups in array order and returns the first whose ItemSchemes contains the
        /// scheme, so a scheme listed twice resolves to the earlier group. Returns null when no
        /// group lists it.
        /// </summary>
        internal PickablesRenewalGroupSO GetElemenetByScheme(ItemSchemeSO p_scheme)
        {
            foreach (var e in Elements)
            {
                if (e.ItemSchemes.Contains(p_scheme))
                    return e;
            }

            return null;
        }
    }
}

/*
 * A project asset, created from the editor's Databases menu, whose serialized array of extraction
 * group configs forms its database elements.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Extraction.Data
{
    [CreateAssetMenu(menuName = "Databases/Extraction/Extraction Definitions Database")]
    public class ExtractionDatabaseSO : DatabaseSO<ExtractionGroupConfigSO>
    {
        [field: SerializeField] public override ExtractionGroupConfigSO[] Elements { get; set; }
    }
}

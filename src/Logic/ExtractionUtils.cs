/*
 * Estimates a fallen tree's log count: the fallen tree's renderer height times the instance's Y
 * scale, divided by one log's length along Z, rounded up, minus LogsSubtraction.
 */
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Items.Inventory.Data;
using ElleLia.VF.Items.Inventory.Logic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
	internal static class ExtractionUtils
	{
		public static int CalculateLogsAmount(TreeExtractionGroupConfigSO p_treeConfig, Vector3 p_scale)
		{
			Vector3 size = p_treeConfig.LogPrefab.GetComponentInChildren<Renderer>().bounds.size;
			Vector3 fallenTreeSize = p_treeConfig.FallenTreePrefab.GetComponentInChildren<Renderer>().bounds.size;
			// E.g. height 10, scale 1.5 and log length 2 give ceil(7.5) = 8, and a LogsSubtraction
			// of 1 leaves 7.
			return Mathf.CeilToInt(fallenTreeSize.y * p_scale.y / size.z) - p_treeConfig.LogsSubtraction;
		}
	}
}

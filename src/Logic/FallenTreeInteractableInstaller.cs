/*
 * Unity component that builds a FallenTreeInteractableManager from its container, config and stage
 * objects, and forwards each Update to the manager's Tick to run its interaction delay.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Visualization.Logic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
	/// <summary>
	/// The manager's constructor subscribes to this receiver's collision messages.
	/// </summary>
	[RequireComponent(typeof(MonoMessagesReceiver))]
	public class FallenTreeInteractableInstaller : ExtractionInteractableInstaller<FallenTreeInteractableManager, TreeExtractionGroupConfigSO>
	{
		protected override FallenTreeInteractableManager CreateManager()
		{
			return new FallenTreeInteractableManager(base.Container, this.Config, this.StagesObjects);
		}

		private void Update()
		{
			Manager?.Tick();
		}
	}
}

/*
 * Mining deposit that fetches its interaction definition by a fixed ID from the project's
 * interactions database. It refuses to start an extraction while the instigator is carrying a
 * large resource, and otherwise keeps the base class's hit, stage, regrowth and save behaviour.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.LargeResources.Logic;

namespace ElleLia.VF.Extraction.Logic
{
	public class MineableInteractableManager : ExtractionInteractableManager
	{
		public override string InteractableName => this._groupConfig.Type.Name;


		public override InteractionDefinitionSO InteractionDefinition { get; }

		internal MineableInteractableManager(IObjectContainer p_container, ExtractionGroupConfigSO p_config, List<ExtractionStageObject> p_extractionObjects)
			: base(p_container, p_config, p_extractionObjects)
		{
			InteractionsDatabaseSO interactionsDatabase = base.Container.Scene.Project.Databases.GetElement<InteractionsDatabaseSO>(true);
			this.InteractionDefinition = interactionsDatabase.GetElementByID(458758u, true);
		}

		/// <summary>
		/// Carrying a large resource blocks mining; no other condition is added to the base checks.
		/// </summary>
		protected override bool OnCreateInteraction(IObjectContainer p_objectContainer, ExtractInteraction p_interaction)
		{
			return !p_objectContainer.GetElement<ILargeResourceObjectManager>(true).IsCarrying;
		}
	}
}

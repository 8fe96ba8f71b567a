/*
 * Extraction deposit for a felled tree that cannot be chopped until it settles: interaction opens
 * on its first collision with the Terrain layer or after five seconds of Tick calls. Interaction
 * is also refused while the instigator carries a large resource. When its last stage is destroyed,
 * the tree's GameObject is destroyed and a row of log prefabs spawns along its length, snapped to
 * the ground below, followed by a short physics step.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Save.Logic;
using ElleLia.Core.Time.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.LargeResources.Logic;
using ElleLia.VF.Save.Logic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
	public class FallenTreeInteractableManager : ExtractionInteractableManager
	{
		public override InteractionDefinitionSO InteractionDefinition { get; }

		private const float FailureTime = 5f;

		private readonly MonoMessagesReceiver _monoMessagesReceiver;

		private readonly ITimeProjectManager _timeProjectManager;

		private readonly TreeExtractionGroupConfigSO _config;

		private bool _canInteract;

		/// <summary>
		/// Counts down from 5 seconds and is set to -1 once interaction opens.
		/// </summary>
		private float _failureTimer;

		public FallenTreeInteractableManager(IObjectContainer p_container, TreeExtractionGroupConfigSO p_config, System.Collections.Generic.List<ExtractionStageObject> p_stageObjects)
			: base(p_container, p_config, p_stageObjects)
		{
			this._config = p_config;
			InteractionsDatabaseSO interactionsDatabase = base.Container.Scene.Project.Databases.GetElement<InteractionsDatabaseSO>(true);
			this.InteractionDefinition = interactionsDatabase.GetElementByID(458755u, true);
			this._monoMessagesReceiver = base.Container.GameObject.GetComponent<MonoMessagesReceiver>();
			this._monoMessagesReceiver.CollisionEnter += this.ObjectCollisionHandler;
			this._failureTimer = 5f;
			// Marked for saving from the start rather than after the first hit.
			this._needToBeSave = true;
		}

		protected override void OnDepositDestroy()
		{
			// Unity defers Destroy to the end of the frame, so the transform can still be read
			// below.
			Object.Destroy(base.Container.GameObject);
			Vector3 position = base.Container.GameObject.transform.position;
			Quaternion rotation = base.Container.GameObject.transform.rotation;
			int logsCount = this.CalculateLogsCount();
			this.CreateLogs(position, rotation, logsCount);
			// Syncs transforms and advances physics by 0.005 s so the new logs enter the physics
			// scene at once.
			Physics.SyncTransforms();
			Physics.Simulate(0.005f);
		}

		public void Tick()
		{
			if (!this._canInteract)
			{
				this._failureTimer -= Time.deltaTime;
				if (this._failureTimer <= 0f)
				{
					this._canInteract = true;
					this._failureTimer = -1f;
				}
			}
		}

		private void CreateLogs(Vector3 p_position, Quaternion p_rotation, int p_logsCount)
		{
			Vector3 normalized = (p_rotation * Vector3.up).normalized;
			Vector3 size = this._config.LogPrefab.GetComponentInChildren<Renderer>().bounds.size;
			for (int i = 0; i < p_logsCount; i++)
			{
				// Logs are laid end to end along the tree's up axis, one log length apart. Each
				// ray starts 1 unit above the spot and reaches 2 units down, so ground up to 1
				// unit below snaps the log onto it.
				Vector3 position = p_position + (float)i * size.z * normalized;
				if (Physics.Raycast(new Ray(position + Vector3.up, Vector3.down), out RaycastHit hitInfo, 2f, -1))
				{
					position = hitInfo.point;
				}
				GameObject gameObject = base.Container.Scene.InstantiatePrefab(this._config.LogPrefab);
				gameObject.transform.parent = null;
				gameObject.transform.localScale = Vector3.one;
				gameObject.transform.SetPositionAndRotation(position, p_rotation);
				// After matching the tree's rotation, each log is turned 90 degrees about its own
				// X axis.
				gameObject.transform.Rotate(90f, 0f, 0f, Space.Self);
			}
		}

		private void ObjectCollisionHandler(Collision p_collision)
		{
			// Touching terrain opens interaction at once, and the handler stops listening.
			if (p_collision.gameObject.layer == LayerMask.NameToLayer("Terrain"))
			{
				this._monoMessagesReceiver.CollisionEnter -= this.ObjectCollisionHandler;
				this._canInteract = true;
				this._failureTimer = -1f;
			}
		}

		private int CalculateLogsCount()
		{
			Vector3 lossyScale = base.Container.GameObject.transform.lossyScale;
			return ExtractionUtils.CalculateLogsAmount(this._config, lossyScale);
		}

		protected override bool OnCreateInteraction(IObjectContainer p_objectContainer, ExtractInteraction p_interaction)
		{
			bool isCarrying = p_objectContainer.GetElement<ILargeResourceObjectManager>(true).IsCarrying;
			return this._canInteract && !isCarrying;
		}

		public override void Load(ILoadRegisterController p_register)
		{
			base.Load(p_register);
			// Runs after the base load and freezes Y rotation on the loaded tree's rigidbody.
			base.Container.GameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY;
		}
	}
}

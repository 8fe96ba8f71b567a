/*
 * Models a resource deposit that tool hits wear down through configured stages, each with its own
 * durability, stage objects and loot. TryCreateInteraction checks the instigator's equipped tool
 * and builds an ExtractInteraction. When that interaction starts, HandleToolAnimation either
 * applies the hit at once or waits for the tool animation's action event, and FinishExtraction
 * releases the interaction afterwards. HandleInteraction lowers durability, moves on a stage or
 * grants loot, and after the last stage marks the deposit destroyed and may schedule regrowth on a
 * game-time timer. Stage, durability, layer and timer state go to and come from a save register.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Audio.Logic;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Animator.Logic;
using ElleLia.Core.Detection.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.Helpers;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Save.Logic;
using ElleLia.VF.Terrain.Data;
using ElleLia.VF.Visualization.Logic;
using UnityEngine;
using BoolEvent = ElleLia.Helpers.BoolDelegate;

namespace ElleLia.VF.Extraction.Logic
{
	/// <summary>
	/// Subclasses supply InteractionDefinition, can veto interactions through OnCreateInteraction
	/// and can react to hits, stage loss, destruction and regrowth through the empty virtual hooks.
	/// </summary>
	public abstract class ExtractionInteractableManager : LogicManager<IObjectContainer>, IExtractionInteractableManager, IInteractableObjectManager, IDetectable, IInitializeElement, IDisposeElement, ISwitchableElement, ISavableObjectManager
	{
		public event Action OnInteractableUpdate;

		public event Action<IExtractionInteractableManager> OnExtract;

		/// <summary>
		/// Listeners vote on regrowth; CanRegenerate ANDs all their results, and having no
		/// listeners counts as allowed.
		/// </summary>
		public event BoolEvent OnCanRegenerate;

		/// <summary>
		/// When set, each hit also destroys this deposit's GameObject; Unity defers that to the end
		/// of the frame, so the rest of the hit logic still runs.
		/// </summary>
		public static bool CHEAT_DEPOSIT_DESTROYER;

		protected readonly IAnimationProjectManager _animationManager;

		protected readonly IDateTimeSceneManager _dateTimeManager;

		protected readonly IInteractionSceneManager _interactionSceneManager;

		protected readonly ISceneAudioManager _audioManager;

		protected readonly Surface _surface;

		protected readonly ExtractionGroupConfigSO _groupConfig;

		protected virtual AnimationActionSO ToolAnimDefinition
		{
			get
			{
				return this._interactionSceneManager.Config.InteractionAnimDefinition;
			}
		}

		protected virtual PlaySetMode InteractionPlayMode { get; } = PlaySetMode.Break;


		public abstract InteractionDefinitionSO InteractionDefinition { get; }

		public bool IsDestroyed { get; private set; }

		public ExtractionObjectData Data => this._extractionObjectData;

		public ExtractionGroupConfigSO Config => this._groupConfig;

		public Transform DetectableTransform => base.Container?.GameObject.transform;

		public ExtractInteraction Extraction => this._interaction;

		public virtual string InteractableName => this._groupConfig.Type.Name;

		public virtual bool CanBeSelected => !this.IsDestroyed;

		/// <summary>
		/// Fixed register ID; Save writes keys 0 to 6 under it and Load reads the same keys back.
		/// </summary>
		public string SaveRegisterID => "3bcc09c3-0728-4613-af17-cb2bd9b551d6";

		public bool CanSaveObject => true;

		/// <summary>
		/// One object per stage, indexed by stage number; ChangeStage shows and hides them, and
		/// destruction hides the entry at the current stage.
		/// </summary>
		protected readonly List<ExtractionStageObject> _stageObjects;

		private ILimitterObjectManager _limitterManager;

		/// <summary>
		/// Snapshot taken in DisableElement so EnableElement can tell whether a construction block
		/// has since cleared.
		/// </summary>
		private bool _isBlockedByConstruction;

		/// <summary>
		/// Captured in InitializeElement and restored whenever the deposit becomes interactable
		/// again; layer 29 marks it inactive.
		/// </summary>
		private int _defaultInteractionLayer;

		/// <summary>
		/// Pending regrowth timer; Save persists it and Load rebuilds it, re-attaching
		/// RegenerateTimerHandler.
		/// </summary>
		private Timer _regenerationTimer;

		protected IExtractionSceneManager _sceneManager;

		protected ExtractionObjectData _extractionObjectData;

		protected ExtractInteraction _interaction;

		/// <summary>
		/// Set by a hit or a load, and by some subclasses up front; NeedObjectToBeSave reports
		/// false until then.
		/// </summary>
		protected bool _needToBeSave;

		/// <summary>
		/// Resolves the scene and project services once and reads the Surface from the container's
		/// GameObject; durability stays at its defaults until InitializeElement enters stage 0.
		/// </summary>
		protected ExtractionInteractableManager(IObjectContainer p_container, ExtractionGroupConfigSO p_config, List<ExtractionStageObject> p_stageObjects)
			: base(p_container)
		{
			this._groupConfig = p_config;
			this._stageObjects = p_stageObjects;
			this._surface = base.Container.GameObject.GetComponent<Surface>();
			this._animationManager = base.Container.Scene.Project.GetElement<IAnimationProjectManager>(true);
			this._dateTimeManager = base.Container.Scene.GetElement<IDateTimeSceneManager>(true);
			this._interactionSceneManager = base.Container.Scene.GetElement<IInteractionSceneManager>(true);
			this._sceneManager = base.Container.Scene.GetElement<IExtractionSceneManager>(true);
			this._audioManager = base.Container.Scene.GetElement<ISceneAudioManager>(true);
			this._extractionObjectData = new ExtractionObjectData();
		}

		public virtual void InitializeElement()
		{
			// Recorded before anything moves the object to the inactive layer, so later restores
			// return to this value.
			this._defaultInteractionLayer = base.Container.GameObject.layer;
			this._sceneManager.AddObject(this);
			// The limiter is optional; without one, construction never blocks regrowth.
			this._limitterManager = base.Container.GetElement<ILimitterObjectManager>(false);
			// Stage 0 fills durability to the first stage's maximum and shows the matching stage
			// objects.
			this.ChangeStage(0);
		}

		public virtual void DisposeElement()
		{
			this._sceneManager.RemoveObject(this);
		}

		public virtual void EnableElement()
		{
			// Evaluates as "was blocked when disabled and is not blocked now": ! binds tighter
			// than ==, and == binds tighter than &&.
			bool isUnblocked = _isBlockedByConstruction && !_isBlockedByConstruction == this.IsBlockedByConstruction();
			if (!IsDestroyed)
			{
				this.ChangeInteractionLayerToDefault();
			}
			// In effect, the first child is reactivated when the deposit is not destroyed or when
			// AlwaysEnableChildObject is set, and only if a child exists.
			if ((!IsDestroyed || (!IsDestroyed & isUnblocked) || this.Config.AlwaysEnableChildObject) && base.Container.GameObject.transform.childCount > 0)
			{
				base.Container.GameObject.transform.GetChild(0).gameObject.SetActive(true);
			}
		}

		public void DisableElement()
		{
			// Stored for the next EnableElement; a destroyed deposit that is not blocked is left
			// as it is.
			this._isBlockedByConstruction = this.IsBlockedByConstruction();
			if (!this.IsDestroyed || this._isBlockedByConstruction)
			{
				this.ChangeInteractionLayerToInactive();
				if (base.Container.GameObject.transform.childCount > 0)
				{
					base.Container.GameObject.transform.GetChild(0).gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Brings the deposit back whole: clears the destroyed flag, restores the default layer and
		/// resets to stage 0 with full durability before the subclass hook runs.
		/// </summary>
		public void Regenerate()
		{
			this.IsDestroyed = false;
			this.ChangeInteractionLayerToDefault();
			this.ChangeStage(0);
			this.OnDepositRegenerate();
		}

		private void CreateRegenerationTimer()
		{
			// Clears timers published by this object before scheduling a new one.
			this._dateTimeManager.ClearPublisherTimers(this, false);
			// The due time is in absolute game minutes, e.g. TotalGameMinutes 1000 with
			// RegenerationTime 120 fires at 1120.
			ulong renegenerateTimeInGameMinutes = this._dateTimeManager.Day.TotalGameMinutes + this.Config.RegenerationTime;
			this._regenerationTimer = this._dateTimeManager.CreateTimer(renegenerateTimeInGameMinutes, this, 0uL);
			this._regenerationTimer.OnComplete += this.RegenerateTimerHandler;
		}

		/// <summary>
		/// When regrowth is vetoed, a fresh full interval is scheduled rather than a shorter retry.
		/// </summary>
		private void RegenerateTimerHandler()
		{
			if (this.CanRegenerate())
			{
				this.Regenerate();
			}
			else
			{
				this.CreateRegenerationTimer();
			}
		}

		private bool CanRegenerate()
		{
			bool listenersAllow = this.OnCanRegenerate?.InvokeAllMembers(BoolDelegateOperation.And) ?? true;
			// A missing limiter counts as not blocked.
			bool isBlocked = (this._limitterManager?.Has(ObjectLimitterFlags.FoliageCollider)).GetValueOrDefault();
			return listenersAllow && !isBlocked;
		}

		/// <summary>
		/// Only one interaction runs at a time. Creation fails while _interaction is set, when the
		/// instigator has no equipment element or fails the tool check, or when the subclass hook
		/// rejects it, in which case the built interaction is discarded. On success, the same
		/// object is returned and kept until FinishExtraction clears it.
		/// </summary>
		public virtual bool TryCreateInteraction(IInteractionObjectManager p_instigator, RaycastHit p_hitData, out Interaction.Logic.Interaction p_interaction)
		{
			p_interaction = null;
			IEquipmentObjectManager equipmentManager = p_instigator.Container.GetElement<IEquipmentObjectManager>(false);
			if (equipmentManager == null)
			{
				return false;
			}
			if (this._interaction != null || !this.CheckInstigatorTool(equipmentManager, out ToolItem tool))
			{
				return false;
			}
			this._interaction = new ExtractInteraction(p_instigator, this, equipmentManager, tool, p_instigator.Container.GameObject.transform.position, p_hitData)
			{
				IsDelayed = false
			};
			if (!this.OnCreateInteraction(p_instigator.Container, this._interaction))
			{
				this._interaction = null;
				return false;
			}
			p_interaction = this._interaction;
			return true;
		}

		/// <summary>
		/// Needs _interaction from a successful TryCreateInteraction; the hit then starts from
		/// HandleToolAnimation when the interaction begins.
		/// </summary>
		public void AssignToInteraction()
		{
			this._interaction.OnStartInteraction += this.HandleToolAnimation;
		}

		/// <summary>
		/// Applies one hit: without a tier table each hit costs 1 durability, otherwise the table's
		/// value for the tool's tier. Example with durability 3 and no table: hits leave 2, then 1,
		/// then 0, and the third hit ends the stage and grants that stage's loot.
		/// </summary>
		private void HandleInteraction()
		{
			this._needToBeSave = true;
			this._extractionObjectData.CurrentDurability -= ((this._groupConfig.ToolTiersConfig == null) ? 1 : this._groupConfig.ToolTiersConfig.GetHitPointsForTier(this._interaction.Tool.Tier));
			this.OnDepositHit();
			// Only tools with relative durability wear down, by 1 per hit.
			if (this._interaction.Tool != null && this._interaction.Tool.DurabilityType == DurabilityType.Relative)
			{
				this._interaction.Tool.TakeDurability(1f);
			}
			if (this.Config.ExtractionVfx != null)
			{
				// Pivot mode spawns at the object's origin facing its up axis; otherwise the
				// effect spawns at the hit point, nudged 0.05 units out along the surface normal.
				Vector3 vfxDirection = ((this.Config.VfxSpawnType == SpawnType.Pivot) ? this.Container.GameObject.transform.up : this._interaction.RaycastHit.normal);
				Vector3 position = ((this.Config.VfxSpawnType == SpawnType.Pivot) ? this.Container.GameObject.transform.position : (this._interaction.RaycastHit.point + vfxDirection.normalized * 0.05f));
				VisualizationUtils.SpawnVfx(this.Config.ExtractionVfx, position, vfxDirection, Vector3.one, 5f);
			}
			if (CHEAT_DEPOSIT_DESTROYER)
			{
				UnityEngine.Object.Destroy(this.Container.GameObject);
			}
			// Durability is left, so the hit sound plays and handling stops here.
			if (this._extractionObjectData.CurrentDurability > 0)
			{
				this._audioManager.PostAndSwitch(this._sceneManager.Config.ExtractEvent, this.Config.DepositSwitch, this._interaction.Instigator.Container.GameObject);
				this.OnInteractableUpdate?.Invoke();
				return;
			}
			// Loot comes from the stage just finished, before CurrentStage moves on.
			this.AddItemsToInventory();
			// The timer starts once the last stage is gone. A RegenerationTime of zero skips it;
			// in that case regrowth happens immediately below.
			if (this._groupConfig.IsRegenerable && this.Config.RegenerationTime > 0 && this._extractionObjectData.CurrentStage + 1 >= this._groupConfig.Stages.Length)
			{
				this.CreateRegenerationTimer();
			}
			this.OnStageDestroy();
			this._audioManager.PostAndSwitch(this._sceneManager.Config.DestroyEvent, this.Config.DepositSwitch, this._interaction.Instigator.Container.GameObject);
			// Earlier stages hand over to the next one, which refills durability; e.g. with 3
			// stages, finishing stage 1 moves to stage 2, and finishing stage 2 destroys the
			// deposit.
			if (this._extractionObjectData.CurrentStage + 1 < this._groupConfig.Stages.Length)
			{
				this.ChangeStage(this._extractionObjectData.CurrentStage + 1);
				this.OnInteractableUpdate?.Invoke();
				return;
			}
			// Last stage: deactivate the deposit, notify extract listeners and hide the final
			// stage object.
			this.IsDestroyed = true;
			this.ChangeInteractionLayerToInactive();
			this.OnExtract?.Invoke((IExtractionInteractableManager)this);
			this._stageObjects[this._extractionObjectData.CurrentStage].Hide();
			this.OnInteractableUpdate?.Invoke();
			this.OnDepositDestroy();
			// A regrowth time of zero revives the deposit within the same hit, after the destroy
			// hook has run.
			if (this._groupConfig.IsRegenerable && this.Config.RegenerationTime == 0)
			{
				this.Regenerate();
			}
		}

		/// <summary>
		/// Applies the delayed hit on the animation's default action event, then unsubscribes so
		/// later events in the same animation cause no further hits.
		/// </summary>
		private void InstigatorActionHandler(string p_eventName)
		{
			if (p_eventName == this._animationManager.DefaultActionEvent.Name)
			{
				this._interaction.IsDelayed = false;
				this.HandleInteraction();
				this._interaction.InstigatorAnimator.Events.OnAnimationEvent -= this.InstigatorActionHandler;
			}
		}

		/// <summary>
		/// Detaches both animator handlers, ends the interaction and clears _interaction so
		/// TryCreateInteraction accepts the next one; it must run after the hit, because
		/// HandleInteraction reads _interaction.
		/// </summary>
		protected virtual void FinishExtraction()
		{
			this._interaction.InstigatorAnimator.Events.OnAnimationEvent -= this.InstigatorActionHandler;
			this._interaction.InstigatorAnimator.OnAnimationEnded -= this.FinishExtractionOnAnimationEnd;
			this._interaction.FinishInteraction();
			this._interaction = null;
		}

		private void FinishExtractionOnAnimationEnd(string p_animation)
		{
			this._interaction.InstigatorAnimator.OnAnimationEnded -= this.FinishExtractionOnAnimationEnd;
			this.FinishExtraction();
		}

		/// <summary>
		/// Stages past the configured count are ignored. With ShowNextStages at stage 1 of 3,
		/// object 0 is hidden and objects 1 and 2 are shown; without it, only object 1 is shown.
		/// </summary>
		private void ChangeStage(int p_stage)
		{
			if (p_stage >= this._groupConfig.Stages.Length)
			{
				return;
			}
			// Entering a stage refills durability to that stage's maximum.
			this._extractionObjectData.MaxDurability = this._groupConfig.Stages[p_stage].MaxDurability;
			this._extractionObjectData.CurrentDurability = this._groupConfig.Stages[p_stage].MaxDurability;
			this._extractionObjectData.CurrentStage = p_stage;
			for (int i = 0; i < this._stageObjects.Count; i++)
			{
				if (this._groupConfig.ShowNextStages)
				{
					if (i >= p_stage)
					{
						this._stageObjects[i].Show(base.Container.GameObject);
					}
					else
					{
						this._stageObjects[i].Hide();
					}
				}
				else if (i == p_stage)
				{
					this._stageObjects[i].Show(base.Container.GameObject);
				}
				else
				{
					this._stageObjects[i].Hide();
				}
			}
		}

		/// <summary>
		/// Writes durability directly; no stage change, hit handling or event follows.
		/// </summary>
		public void SetDurability(int p_value)
		{
			this.Data.CurrentDurability = p_value;
		}

		/// <summary>
		/// With no animator or a requested skip, the hit and the finish happen at once. Otherwise,
		/// unless the instigator is already driven by an animation event, the tool animation plays
		/// and the hit waits for its action event; if playback fails, the hit is applied
		/// immediately. In both animated cases, the interaction ends when the instigator's
		/// animation ends.
		/// </summary>
		protected virtual void HandleToolAnimation()
		{
			if (this._interaction.InstigatorAnimator == null || this._interaction.NeededSkipAnimation)
			{
				this.HandleInteraction();
				this.FinishExtraction();
				return;
			}
			if (!this._interaction.Instigator.FromAnimationEvent)
			{
				// Marks the interaction as waiting on the animation until InstigatorActionHandler
				// clears the flag.
				this._interaction.IsDelayed = true;
				this._interaction.InstigatorAnimator.Events.OnAnimationEvent += this.InstigatorActionHandler;
				if (this._interaction.InstigatorAnimator.Play(this.ToolAnimDefinition, new AnimationPlayConfiguration
				{
					PlayMode = PlayMode.ForwardAndResetToDefault,
					PlaySetMode = this.InteractionPlayMode,
					SpeedModifier = this._sceneManager.GetSpeedModifier(this)
				}) == null)
				{
					this._interaction.IsDelayed = false;
					this.HandleInteraction();
					this.FinishExtraction();
					return;
				}
			}
			else
			{
				// The instigator's own animation is already running, so the hit lands now and only
				// the finish waits for that animation's end.
				this.HandleInteraction();
			}
			this._interaction.InstigatorAnimator.OnAnimationEnded += this.FinishExtractionOnAnimationEnd;
		}

		/// <summary>
		/// Instigators without an inventory get no loot; otherwise the current stage's loot goes to
		/// SetLoot together with the scene manager's extra percentage.
		/// </summary>
		private void AddItemsToInventory()
		{
			IInventoryObjectManager inventoryManager = this._interaction.Instigator.Container.GetElement<IInventoryObjectManager>(false);
			if (inventoryManager == null)
			{
				return;
			}
			LootData[] extractionLoot = this.Config.Stages[this._extractionObjectData.CurrentStage].ExtractionLoot;
			float additionalLootPercentage = this._sceneManager.GetAdditionalLootPercentage(this);
			extractionLoot.SetLoot(inventoryManager, p_sendEvent: false, 0f, additionalLootPercentage);
		}

		/// <summary>
		/// With no tool slot or category configured, any instigator passes. Otherwise a matching
		/// tool of at least RequiredTier is needed, e.g. RequiredTier 2 rejects a tier 1 tool.
		/// </summary>
		internal virtual bool CheckInstigatorTool(IEquipmentObjectManager p_instigatorEq, out ToolItem p_tool)
		{
			p_tool = this.GetInstigatorTool(p_instigatorEq);
			if (this.Config.ToolSlot == null || this.Config.ToolCategory == null)
			{
				return true;
			}
			return p_tool != null && p_tool.Tier >= this.Config.RequiredTier;
		}

		/// <summary>
		/// Returns the item in the configured slot only when its category matches and it is a
		/// ToolItem; otherwise it returns null.
		/// </summary>
		protected ToolItem GetInstigatorTool(IEquipmentObjectManager p_instigatorEquipment)
		{
			if (this.Config.ToolSlot == null || this.Config.ToolCategory == null)
			{
				return null;
			}
			EquipmentSlot slotByDefinition = p_instigatorEquipment?.GetSlotByDefinition(this.Config.ToolSlot);
			if (slotByDefinition == null)
			{
				return null;
			}
			if (!slotByDefinition.HasItem || slotByDefinition.ItemStack.Item.ItemCategory != this.Config.ToolCategory)
			{
				return null;
			}
			return slotByDefinition.ItemStack.Item as ToolItem;
		}

		/// <summary>
		/// Layer 29 is the inactive layer here; Save detects the inactive state by comparing
		/// against it.
		/// </summary>
		private void ChangeInteractionLayerToInactive()
		{
			base.Container.GameObject.layer = 29;
		}

		private void ChangeInteractionLayerToDefault()
		{
			base.Container.GameObject.layer = this._defaultInteractionLayer;
		}

		/// <summary>
		/// Checks the same limiter flag as CanRegenerate; no limiter means not blocked.
		/// </summary>
		private bool IsBlockedByConstruction()
		{
			if (this._limitterManager == null)
			{
				return false;
			}
			return this._limitterManager.Has(ObjectLimitterFlags.FoliageCollider);
		}

		protected virtual void OnDepositRegenerate()
		{
		}

		protected virtual void OnDepositDestroy()
		{
		}

		protected virtual void OnStageDestroy()
		{
		}

		protected virtual void OnDepositHit()
		{
		}

		protected virtual bool OnCreateInteraction(IObjectContainer p_objectContainer, ExtractInteraction p_interaction)
		{
			return true;
		}

		public bool NeedObjectToBeSave()
		{
			return this._needToBeSave;
		}

		/// <summary>
		/// Keys 0 to 4 always hold durability, stage, the destroyed flag and the inactive-layer
		/// flag; key 5 is written only when a child exists. A pending regrowth timer is saved
		/// through a runtime register whose GUID goes in key 6.
		/// </summary>
		public void Save(ISaveRegisterController p_register)
		{
			p_register.SetValue(0u, this._extractionObjectData.MaxDurability, true);
			p_register.SetValue(1u, this._extractionObjectData.CurrentDurability, true);
			p_register.SetValue(2u, this._extractionObjectData.CurrentStage, true);
			p_register.SetValue(3u, this.IsDestroyed, true);
			p_register.SetValue(4u, base.Container.GameObject.layer == 29, true);
			if (base.Container.GameObject.transform.childCount > 0)
			{
				p_register.SetValue(5u, base.Container.GameObject.transform.GetChild(0).gameObject.activeSelf, true);
			}
			if (this._regenerationTimer != null)
			{
				Guid runtimeGuid = p_register.CreateRuntimeRegister("27171bff-af47-49ff-885b-88cdc5bfcd2e");
				p_register.SubscribeRuntimeRegisterSaveCallback(runtimeGuid, this._regenerationTimer.Save);
				p_register.SetValue(6u, runtimeGuid, true);
			}
		}

		/// <summary>
		/// The stage is applied first because ChangeStage refills durability; the saved
		/// durabilities then overwrite that. Layer and child state come back from their flags, a
		/// destroyed deposit hides its stage object, and a saved timer is rebuilt when its runtime
		/// register loads.
		/// </summary>
		public virtual void Load(ILoadRegisterController p_register)
		{
			this._needToBeSave = true;
			int maxDurability = p_register.GetValue<int>(0u, true);
			int currentDurability = p_register.GetValue<int>(1u, true);
			int currentStage = p_register.GetValue<int>(2u, true);
			bool isDestroyed = p_register.GetValue<bool>(3u, true);
			bool isLayerInactive = p_register.GetValue<bool>(4u, true);
			bool isChildObjectActive = p_register.GetValue<bool>(5u, true);
			this._extractionObjectData.CurrentStage = currentStage;
			this.ChangeStage(this._extractionObjectData.CurrentStage);
			this._extractionObjectData.MaxDurability = maxDurability;
			this._extractionObjectData.CurrentDurability = currentDurability;
			this.IsDestroyed = isDestroyed;
			if (isLayerInactive)
			{
				this.ChangeInteractionLayerToInactive();
			}
			else
			{
				this.ChangeInteractionLayerToDefault();
			}
			if (base.Container.GameObject.transform.childCount > 0)
			{
				base.Container.GameObject.transform.GetChild(0).gameObject.SetActive(isChildObjectActive);
			}
			if (this.IsDestroyed)
			{
				this._stageObjects[this._extractionObjectData.CurrentStage].Hide();
			}
			Guid regenerationTimerGuid = p_register.GetValue<Guid>(6u, true);
			if (regenerationTimerGuid != Guid.Empty)
			{
				p_register.SubscribeRuntimeRegisterLoadCallback(regenerationTimerGuid, delegate(ILoadRegisterController register)
				{
					this._regenerationTimer = Timer.LoadAndCreate(register, this, base.Container.Scene);
					this._regenerationTimer.OnComplete += this.RegenerateTimerHandler;
				});
			}
			// A deposit loaded with no durability left raises OnExtract again, as after its final
			// hit.
			if (this._extractionObjectData.CurrentDurability <= 0)
			{
				this.OnExtract?.Invoke((IExtractionInteractableManager)this);
			}
		}
	}
}

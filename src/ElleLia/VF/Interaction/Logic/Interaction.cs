/*
 * Pairs an instigator with an interactable and passes its start and finish on to subscribers; both
 * methods raise their event synchronously and do nothing when nothing is subscribed.
 */
using System;

namespace ElleLia.VF.Interaction.Logic
{
    /// <summary>
    /// One interaction of an instigator with an interactable, from its start to its finish.
    /// </summary>
    public class Interaction
    {
        public Interaction(IInteractionObjectManager p_instigator, IInteractableObjectManager p_interactable)
        {
            Instigator = p_instigator;
            Interactable = p_interactable;
        }

        public IInteractionObjectManager Instigator { get; }
        public IInteractableObjectManager Interactable { get; }
        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public bool IsDelayed { get; set; }

        public event Action OnStartInteraction;
        /// <summary>
        /// The player manager subscribes here to clear its running interaction.
        /// </summary>
        public event Action OnFinishInteraction;

        public void StartInteraction()
        {
            OnStartInteraction?.Invoke();
        }

        public void FinishInteraction()
        {
            OnFinishInteraction?.Invoke();
        }
    }
}

/*
 * NonLazy has Zenject build the prompt manager during installation, so its constructor creates all
 * subcontrollers then, even if nothing asks for the interface.
 */
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Interaction.Presentation
{
    /// <summary>
    /// Binds the scene's prompt controller as a non-lazy singleton.
    /// </summary>
    [CreateAssetMenu(menuName = "Installers/Interaction/Interaction Prompt Scene Installer", fileName = "Interaction_Prompt_Scene_Installer")]
    public class InteractionPromptSceneInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            // One shared instance for every injection of the interface.
            Container.Bind<IInteractionPromptSceneManager>()
                .To<InteractionPromptSceneManager>()
                .AsSingle()
                .NonLazy();
        }
    }
}

/*
 * Scene-level asset that only supplies the Wwise event for picking up an item.
 */
using UnityEngine;
using Event = AK.Wwise.Event;

namespace ElleLia.VF.Extraction.Data
{
    [CreateAssetMenu(menuName = "Configs/Extraction/Pickable Scene Config",
        fileName = "Pickable_Scene_Config")]
    public class PickableSceneConfigSO : ScriptableObject
    {
        [SerializeField]
        private Event _pickUpEvent;

        public Event PickUpEvent => _pickUpEvent;
    }
}

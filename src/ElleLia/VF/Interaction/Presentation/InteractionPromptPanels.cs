/*
 * Builds every prompt panel from the static table under one parent and returns them by panel
 * index. For each panel it makes a root, then places each part under the part named by its path's
 * prefix. It adds a UiElement to the root and, where a template is named, registers it and hides
 * it.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.UI.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Interaction.Presentation
{
    /// <summary>
    /// The prompt panels' views: builds each panel's objects with the names and components its
    /// subcontrollers look up, keyed by InteractionUIPanelIndex.
    /// </summary>
    public static class InteractionPromptPanels
    {
        /// <summary>
        /// Shorthands for the component types used in the table.
        /// </summary>
        private static readonly Type _text = typeof(TextMeshProUGUI);
        private static readonly Type _image = typeof(Image);
        private static readonly Type _row = typeof(HorizontalLayoutGroup);

        // Parts are "parent/child" paths, parents first; Template is the part copied by AddRuntimeElement.
        private static readonly Dictionary<uint, (string Name, string Template, (string Path, Type Component)[] Parts)> _panels =
            new()
            {
                [0] = ("Pickable Prompt", null, new[]
                {
                    ("Object Name", _text), ("Input Text", _text), ("Action Text", _text)
                }),
                [2] = ("Extraction Prompt", "Stages/Stage", new[]
                {
                    ("Object Name", _text), ("Resource Icon", _image),
                    ("Stages", null), ("Stages/Stage", null), ("Stages/Stage/Background", _image), ("Stages/Stage/Fill", _image),
                    ("Requirements", _row), ("Requirements/Required_Tool", _image), ("Requirements/Tool Name", _text),
                    ("Interaction", _row), ("Interaction/Input", _text)
                }),
                [3] = ("Collect Prompt", null, new[]
                {
                    ("Object_Name", _text), ("Interaction_Keybind", _text), ("Interaction_First_Part", _text),
                    ("Interaction_Second_Part", _text), ("Interaction_Fill", _image), ("Collect_Items", _row),
                    ("Collect_Items/Item_1", _image), ("Collect_Items/Item_1/Icon", _image), ("Collect_Items/Item_1/Amount", _text),
                    ("Collect_Items/Item_2", _image), ("Collect_Items/Item_2/Icon", _image), ("Collect_Items/Item_2/Amount", _text),
                    ("Collect_Items/Item_3", _image), ("Collect_Items/Item_3/Icon", _image), ("Collect_Items/Item_3/Amount", _text)
                }),
                [5] = ("Two Inputs Prompt", null, new[]
                {
                    ("Header", _text), ("Positive_Input_Group", _row), ("Positive_Input_Group/Positive_Label", _text),
                    ("Positive_Input_Group/Positive_Text", _text), ("Positive_Input_Group/Positive_Fill", _image),
                    ("Negative_Canvas_Group", typeof(CanvasGroup)), ("Negative_Canvas_Group/Negative_Input_Group", _row),
                    ("Negative_Canvas_Group/Negative_Input_Group/Negative_Label", _text),
                    ("Negative_Canvas_Group/Negative_Input_Group/Negative_Text", _text),
                    ("Negative_Canvas_Group/Negative_Input_Group/Negative_Disabled_Text", _text),
                    ("Negative_Canvas_Group/Negative_Input_Group/Negative_Fill", _image)
                })
            };

        public static Dictionary<uint, UiElement> Build(Transform p_parent)
        {
            // Each call makes a new dictionary and new objects, so calling again builds a second
            // set.
            var result = new Dictionary<uint, UiElement>();
            foreach (var panel in _panels)
            {
                // The empty key is the panel root; parts without a slash attach to it.
                var parts = new Dictionary<string, Transform> { [""] = CreatePart(panel.Value.Name, null, p_parent) };
                foreach (var part in panel.Value.Parts)
                {
                    // For example, Stages/Stage/Fill has its last slash at 12, parent key
                    // Stages/Stage and name Fill; Object Name has slash -1, the root as parent and
                    // its full name.
                    int slash = part.Path.LastIndexOf('/');
                    // A parent must be listed earlier in Parts, or this lookup throws
                    // KeyNotFoundException.
                    Transform parent = parts[slash < 0 ? "" : part.Path.Substring(0, slash)];
                    parts[part.Path] = CreatePart(part.Path.Substring(slash + 1), part.Component, parent);
                }
                var uiElement = parts[""].gameObject.AddComponent<UiElement>();
                if (panel.Value.Template != null)
                {
                    // Hidden after registering, so the template itself is never shown; only the
                    // extraction prompt names one.
                    uiElement.SetElementTemplate(parts[panel.Value.Template].gameObject);
                    parts[panel.Value.Template].gameObject.SetActive(false);
                }
                // Keys are 0, 2, 3 and 5; a subcontroller whose InteractionUIPanelIndex has
                // another value makes the prompt manager's lookup throw.
                result[panel.Key] = uiElement;
            }
            return result;
        }

        /// <summary>
        /// Makes one named UI object under p_parent, with an optional extra component.
        /// </summary>
        private static Transform CreatePart(string p_name, Type p_component, Transform p_parent)
        {
            var part = new GameObject(p_name);
            // Adding a RectTransform turns the new object's Transform into one; worldPositionStays
            // false keeps the default local position, rotation and scale under the parent.
            part.AddComponent<RectTransform>().SetParent(p_parent, false);
            // Null for grouping parts such as Stages that only hold children.
            if (p_component != null)
                part.AddComponent(p_component);
            return part.transform;
        }
    }
}

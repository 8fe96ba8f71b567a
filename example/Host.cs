/*
 * Drives one built World from typed commands. Run parses a line, hands it to a helper for waiting,
 * key input, looking, equipping or saving, and then prints what the player sees. Time passes only
 * through Frames, which steps the engine in fixed steps of World.FrameTime, so each acting command
 * ends with at least one frame before Print reads the game's state. World is replaced when a save
 * is loaded. The static helpers reach the player through ProjectContainer.Current and the managers
 * through SceneContainer.Active rather than through World.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Construction.Data;
using ElleLia.Core.Quests.Logic;
using ElleLia.VF.Interaction.Presentation;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.LargeResources.Logic;
using ElleLia.VF.Save.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Plays the engine's part for one world: runs frames and turns typed commands into the
    /// player's movement and key presses.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Reassigned by the load command, which rebuilds the whole world before reading a save.
        /// </summary>
        public World World { get; private set; }

        public Host()
        {
            World = World.Build();
            // One frame after building lets the new objects react before the first command is
            // read.
            Frames(World.FrameTime);
        }

        /// <summary>Runs one command; false when the program should end.</summary>
        public bool Run(string p_line)
        {
            // Empty entries are dropped, so repeated spaces are harmless; a blank line, or one
            // whose first word starts with #, does nothing and prints nothing.
            var words = p_line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                return true;

            switch (words[0])
            {
                case "quit":
                    return false;
                // A wrong word count or a number that fails to parse skips this case and falls to
                // the default branch, e.g. wait abc is reported as unknown.
                case "wait" when words.Length == 2 && Seconds(words[1], out var seconds):
                    Frames(seconds);
                    break;
                // A press is a hold lasting one frame time, which Frames turns into a single
                // frame.
                case "press" when words.Length == 2:
                    Hold(words[1], World.FrameTime);
                    break;
                case "hold" when words.Length == 3 && Seconds(words[2], out var seconds):
                    Hold(words[1], seconds);
                    break;
                case "look" when words.Length == 2:
                    Look(words[1]);
                    break;
                case "equip" when words.Length > 1:
                    // Everything after the first space is the item name, so names with spaces such
                    // as Stone Pickaxe work.
                    Equip(p_line.Substring(p_line.IndexOf(' ') + 1).Trim());
                    break;
                case "save" when words.Length == 2:
                    // Save files live in the system temp folder under the given name.
                    Saves().Save(SavePath(words[1]));
                    break;
                case "load" when words.Length == 2:
                    // When the file exists the world is rebuilt from scratch and given a frame, so
                    // the saved state is applied to freshly woken objects; one more frame follows
                    // the load.
                    if (File.Exists(SavePath(words[1])))
                    {
                        World = World.Build();
                        Frames(World.FrameTime);
                    }
                    Saves().Load(SavePath(words[1]));
                    Frames(World.FrameTime);
                    break;
                default:
                    Console.WriteLine($"Unknown command: {p_line}");
                    break;
            }
            // Runs after every recognised or unknown command, but not after quit or an ignored
            // line.
            Print();
            return true;
        }

        /// <summary>What the player would see: the prompt, the inventory, the hands.</summary>
        public void Print()
        {
            var player = ProjectContainer.Current.Player;
            var panel = SceneContainer.Active.GetElement<IInteractionPromptSceneManager>().ShownPanel;
            // Without a shown prompt panel no prompt line is written.
            if (panel != null)
            {
                // Each non-empty text appears with its object's name, and each image whose name
                // contains Fill appears as its fill amount with two decimals in invariant culture,
                // e.g. 0.50 when half filled.
                var texts = panel.GetComponentsInChildren<TextMeshProUGUI>().Where(p_text => !string.IsNullOrEmpty(p_text.text))
                    .Select(p_text => $"{p_text.name}: {p_text.text}");
                var fills = panel.GetComponentsInChildren<Image>().Where(p_image => p_image.name.Contains("Fill"))
                    .Select(p_image => p_image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                Console.WriteLine($"  prompt: {string.Join(" | ", texts)} | fills {string.Join(" ", fills)}");
            }
            var stacks = player.GetElement<IInventoryObjectManager>().Stacks.Select(p_stack => $"{p_stack.Item.Name} x{p_stack.Amount}");
            Console.WriteLine($"  inventory: {string.Join(", ", stacks)}");
            var hand = player.GetElement<IEquipmentPlayerManager>().GetItemInHand();
            // Durability is shown only when the hand holds a ToolItem; an empty hand prints empty.
            var durability = hand is ToolItem tool ? $" (durability {tool.Durability})" : "";
            Console.WriteLine($"  hand: {hand?.Name ?? "empty"}{durability}" +
                $"   carrying: {player.GetElement<ILargeResourceObjectManager>().CurrentType?.Name ?? "nothing"}");
            // One line per active quest node, in the order the manager lists them.
            foreach (var node in player.GetElement<QuestsPlayerManager>().ActiveNodes)
                Console.WriteLine($"  quest: {node.GetObjectiveText()}");
        }

        private static void Equip(string p_item)
        {
            var player = ProjectContainer.Current.Player;
            // The first stack whose item name matches, ignoring case, is equipped; a frame follows
            // either way so the equip animation can start.
            var stack = player.GetElement<IInventoryObjectManager>().Stacks
                .FirstOrDefault(p_stack => string.Equals(p_stack.Item.Name, p_item, StringComparison.OrdinalIgnoreCase));
            if (stack == null)
                Console.WriteLine($"There is no {p_item} in the inventory.");
            else
                player.GetElement<IEquipmentPlayerManager>().EquipWithAnimation(stack);
            Frames(World.FrameTime);
        }

        public static void Frames(float p_seconds)
        {
            // Seconds become a frame count rounded to the nearest whole number, at least one: at
            // 1/32 s per frame, 1 second runs 32 frames and 0.01 seconds still runs one.
            for (var index = 0; index < Mathf.Max(1, Mathf.RoundToInt(p_seconds / World.FrameTime)); index++)
                Engine.Frame(World.FrameTime);
        }

        private static SaveSceneManager Saves() => SceneContainer.Active.GetElement<SaveSceneManager>(true);

        private static string SavePath(string p_file) => Path.Combine(Path.GetTempPath(), p_file);

        /// <summary>
        /// Invariant culture keeps 0.5 meaning half a second whatever the machine's locale.
        /// </summary>
        private static bool Seconds(string p_text, out float p_seconds) =>
            float.TryParse(p_text, NumberStyles.Float, CultureInfo.InvariantCulture, out p_seconds);

        private static void Hold(string p_key, float p_seconds)
        {
            // Keys are matched against the display string of each enabled action's bindings,
            // ignoring case; several actions can share one key, as the world's press and hold
            // actions on E and F do, and every match is pressed together.
            var actions = InputSystem.ListEnabledActions()
                .Where(action => string.Equals(action.GetBindingDisplayString(), p_key, StringComparison.OrdinalIgnoreCase))
                .ToArray();
            // With nothing bound the message is printed, but the time still passes.
            if (actions.Length == 0)
                Console.WriteLine($"Nothing is bound to {p_key}.");

            foreach (var action in actions)
                action.Press();
            // Actions stay down for the rounded number of frames, then one more frame lets the
            // game see the release.
            Frames(p_seconds);
            foreach (var action in actions)
                action.Release();
            Frames(World.FrameTime);
        }

        /// <summary>The player walks up to the object and faces it.</summary>
        private void Look(string p_name)
        {
            var target = World.Find(p_name);
            if (target == null)
            {
                Console.WriteLine($"There is no {p_name} here.");
                return;
            }
            if (!target.activeInHierarchy)
                Console.WriteLine($"{p_name}: hidden until the player comes near.");

            var targetPosition = target.transform.position;
            // Only the horizontal direction from target to player counts; when the player stands
            // within 0.1 units of the target horizontally, Vector3.back is used and the player
            // ends up on the target's negative z side.
            var away = World.Player.transform.position - targetPosition;
            away.y = 0f;
            away = away.sqrMagnitude < 0.01f ? Vector3.back : away.normalized;
            // The player stands LookDistance from the target at ground height and faces it: with
            // the target at (0, 0, 6) and the player at the origin, away is (0, 0, -1), the player
            // moves to (0, 0, 4.5) and looks along positive z.
            var position = targetPosition + away * World.LookDistance;
            position.y = 0f;
            World.Player.transform.SetPositionAndRotation(position, Quaternion.LookRotation(-away));

            // The view aims at the centre of the first collider under the target, or at its pivot
            // when there is none, so a deposit is aimed at the middle of its box rather than its
            // base.
            var aim = target.GetComponentInChildren<Collider>()?.bounds.center ?? targetPosition;
            World.View.rotation = Quaternion.LookRotation(aim - World.View.position);
            Frames(World.FrameTime);
        }
    }
}

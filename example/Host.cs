using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;

namespace Example
{
    /// <summary>
    /// Plays the engine's part for one world: runs frames and turns typed commands into the
    /// player's movement and key presses.
    /// </summary>
    public class Host
    {
        public World World { get; private set; }

        public Host()
        {
            World = World.Build();
            Frames(World.FrameTime);
        }

        /// <summary>Runs one command; false when the program should end.</summary>
        public bool Run(string p_line)
        {
            var words = p_line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                return true;

            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait" when words.Length == 2:
                    Frames(Seconds(words[1]));
                    break;
                case "press" when words.Length == 2:
                    Hold(words[1], World.FrameTime);
                    break;
                case "hold" when words.Length == 3:
                    Hold(words[1], Seconds(words[2]));
                    break;
                case "look" when words.Length == 2:
                    Look(words[1]);
                    break;
                default:
                    Console.WriteLine($"Unknown command: {p_line}");
                    break;
            }
            return true;
        }

        public static void Frames(float p_seconds)
        {
            for (var index = 0; index < Mathf.Max(1, Mathf.RoundToInt(p_seconds / World.FrameTime)); index++)
                Engine.Frame(World.FrameTime);
        }

        private static float Seconds(string p_text) => float.Parse(p_text, CultureInfo.InvariantCulture);

        private static void Hold(string p_key, float p_seconds)
        {
            var actions = InputSystem.ListEnabledActions()
                .Where(action => string.Equals(action.GetBindingDisplayString(), p_key, StringComparison.OrdinalIgnoreCase))
                .ToArray();
            if (actions.Length == 0)
                Console.WriteLine($"Nothing is bound to {p_key}.");

            foreach (var action in actions)
                action.Press();
            Frames(p_seconds);
            foreach (var action in actions)
                action.Release();
            Frames(World.FrameTime);
        }

        /// <summary>The player walks up to the object and faces it.</summary>
        private void Look(string p_name)
        {
            if (!World.Objects.TryGetValue(p_name, out var target) || target == null)
            {
                Console.WriteLine($"There is no {p_name} here.");
                return;
            }

            var targetPosition = target.transform.position;
            var away = World.Player.transform.position - targetPosition;
            away.y = 0f;
            away = away.sqrMagnitude < 0.01f ? Vector3.back : away.normalized;
            var position = targetPosition + away * World.LookDistance;
            position.y = 0f;
            World.Player.transform.SetPositionAndRotation(position, Quaternion.LookRotation(-away));

            var aim = target.GetComponentInChildren<Collider>()?.bounds.center ?? targetPosition;
            World.View.rotation = Quaternion.LookRotation(aim - World.View.position);
            Frames(World.FrameTime);
        }
    }
}

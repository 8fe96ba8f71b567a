using System;
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Relays the engine's messages of its GameObject as events.
    /// </summary>
    public class MonoMessagesReceiver : MonoBehaviour
    {
        public event Action<Collision> CollisionEnter;

        private void OnCollisionEnter(Collision p_collision)
        {
            CollisionEnter?.Invoke(p_collision);
        }
    }
}

using System;
using UnityEngine;

namespace ElleLia.Core.Save.Data
{
    /// <summary>
    /// Kind of a save register, identified by its guid.
    /// </summary>
    [Serializable]
    public class RegisterDefinition
    {
        [SerializeField]
        private string _guid;

        public RegisterDefinition()
        {
        }

        public RegisterDefinition(string p_guid)
        {
            _guid = p_guid;
        }

        public string Guid => _guid;
    }
}

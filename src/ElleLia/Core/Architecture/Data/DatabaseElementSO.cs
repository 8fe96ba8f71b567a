using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Asset that a DatabaseSO holds, identified by its ElementID.
    /// </summary>
    public abstract class DatabaseElementSO : ScriptableObject
    {
        [SerializeField]
        private UintID _elementID;

        public UintID ElementID
        {
            get => _elementID;
            set => _elementID = value;
        }

        public abstract string ElementName { get; }
    }
}

using System;
using ElleLia.Core.Save.Data;

namespace ElleLia.Core.Effects.Data
{
    /// <summary>
    /// Maps each effect condition type to the register definition it is saved under, and back.
    /// </summary>
    [Serializable]
    public class ConditionRegisters
    {
        public RegisterDefinition GetRegisterByType(Type p_type)
        {
            throw new NotImplementedException();
        }

        public Type GetTypeByRegister(RegisterDefinition p_definition)
        {
            throw new NotImplementedException();
        }
    }
}

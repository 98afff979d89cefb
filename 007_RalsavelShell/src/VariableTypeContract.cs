/*
 * Bit flags listing the operations a variable type supports, one bit per operation from Add at bit
 * 0 to This at bit 23. Flags combine with OR; for example, Add | Subtract = 1 | 2 = 3.
 */
using System;

namespace Ralsavel.Shell
{
    [Flags]
    public enum VariableTypeContract
    {
        None = 0,

        Add = 1,

        Subtract = 1 << 1,

        Mult = 1 << 2,

        Divide = 1 << 3,

        Mod = 1 << 4,

        Minus = 1 << 5,

        Inc = 1 << 6,

        Dec = 1 << 7,

        And = 1 << 8,

        Or = 1 << 9,

        Xor = 1 << 10,

        LeftShift = 1 << 11,

        RightShift = 1 << 12,

        Complement = 1 << 13,

        Neg = 1 << 14,

        True = 1 << 15,

        False = 1 << 16,

        Less = 1 << 17,

        Above = 1 << 18,

        LessOrEquals = 1 << 19,

        AboveOrEquals = 1 << 20,

        Equals = 1 << 21,

        NotEquals = 1 << 22,

        This = 1 << 23
    }
}

/*
 * Numbers resource value types: Empty and the scalar kinds occupy 0x00 to 0x10, the array kinds
 * 0x11 to 0x20.
 */
using System;

namespace Ralsavel.Resources
{
    public enum ResourceType
    {
        // Defines value types

        Empty = 0x00,
        Custom = 0x01,
        Int16 = 0x02,
        Int32 = 0x03,
        Int64 = 0x04,
        UInt16 = 0x05,
        UInt32 = 0x06,
        UInt64 = 0x07,
        String = 0x08,
        Boolean = 0x09,
        Byte = 0x0A,
        SByte = 0x0B,
        Char = 0x0C,
        Decimal = 0x0D,
        Single = 0x0E,
        Double = 0x0F,
        DateTime = 0x10,

        // Defines array types

        CustomArray = 0x11,
        /// <summary>
        /// Each array member equals its scalar counterpart plus 0x10, e.g. Int16 0x02 becomes
        /// Int16Array 0x12 and DateTime 0x10 becomes DateTimeArray 0x20; Empty has no array form.
        /// </summary>
        Int16Array = 0x12,
        Int32Array = 0x13,
        Int64Array = 0x14,
        UInt16Array = 0x15,
        UInt32Array = 0x16,
        UInt64Array = 0x17,
        StringArray = 0x18,
        BooleanArray = 0x19,
        ByteArray = 0x1A,
        SByteArray = 0x1B,
        CharArray = 0x1C,
        DecimalArray = 0x1D,
        SingleArray = 0x1E,
        DoubleArray = 0x1F,
        DateTimeArray = 0x20
    }
}

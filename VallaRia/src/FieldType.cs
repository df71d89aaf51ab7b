/*
 * Lists the value types a field can hold, from None to DateTime.
 */
using System;

namespace VallaRia
{
    public enum FieldType
    {
        None,
        Char,
        Bool,
        Short,
        Int,
        Double,
        String,
        DateTime
    }
}

/*
 * Wraps an int whose ordering, equality and hash all come from the number, so CompareTo, Equals
 * and GetHashCode agree for equal values.
 */
using System;
using TextResources;

namespace ErrorCorrection;

public class IntValue : IComparable
{
    private int value = 0;

    public IntValue(int value)
    {
        this.value = value;
    }

    public int GetValue()
    {
        return value;
    }

    public int CompareTo(object obj)
    {
        if (obj is IntValue)
        {
            if (value == ((IntValue)obj).GetValue())
                return 0;
            if (value >= ((IntValue)obj).GetValue())
                return 1;
            return -1;
        }
        else
        {
            // Any other argument, null included, throws ArgumentException with StringTable entry
            // 169 as its message.
            throw new ArgumentException(StringTable.GetString169());
        }
    }

    public override int GetHashCode()
    {
        return value;
    }

    public override bool Equals(object obj)
    {
        if (obj is IntValue)
            return value == ((IntValue)obj).GetValue();
        return false;
    }
}

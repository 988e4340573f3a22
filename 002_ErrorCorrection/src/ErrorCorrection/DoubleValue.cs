/*
 * Wraps a double so it can be ordered through the non-generic IComparable, comparing by the
 * wrapped number.
 */
namespace ErrorCorrection;
using System;

public class DoubleValue : IComparable
{
    private double value = 0.0;

    public DoubleValue(double value)
    {
        this.value = value;
    }

    public double GetValue()
    {
        return value;
    }

    public override string ToString()
    {
        return value + "";
    }

    public int CompareTo(object obj)
    {
        // Throws InvalidCastException for a non-DoubleValue argument; a NaN on either side
        // compares as -1.
        DoubleValue other = (DoubleValue)obj;
        if (other.GetValue() == GetValue())
            return 0;
        if (GetValue() > other.GetValue())
            return 1;
        return -1;
    }
}

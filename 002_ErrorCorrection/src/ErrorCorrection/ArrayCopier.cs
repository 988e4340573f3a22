/*
 * Copies length ints one at a time, in increasing index order, from source starting at sourceIndex
 * into destination starting at destinationIndex.
 */
namespace ErrorCorrection;

public class ArrayCopier
{
    public static void CopyArray(int[] source, int sourceIndex, int[] destination, int destinationIndex, int length)
    {
        for (int i = 0; i < length; i++)
            destination[i + destinationIndex] = source[i + sourceIndex];
    }
}

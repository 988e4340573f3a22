/*
 * Converts angles between degrees and radians with the factor π/180, and allocates a jagged int
 * array of rows rows, each a zero-filled int[columns].
 */
namespace ErrorCorrection;

public class AngleMath
{
    public static double ToRadians(double degrees) => System.Math.PI / 180 * degrees;

    public static double ToDegrees(double radians) => radians * 180 / System.Math.PI;

    public static int[][] CreateJaggedArray(int rows, int columns)
    {
        int[][] result = new int[rows][];
        for (int row = 0; row < rows; row++)
            result[row] = new int[columns];
        return result;
    }
}

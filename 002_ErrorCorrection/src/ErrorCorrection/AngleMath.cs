namespace ErrorCorrection;

public class AngleMath
{
    public static double ToRadians(double degrees) => 0.01745277777777778 * degrees;

    public static double ToDegrees(double radians) => radians / 0.01745277777777778;

    public static int[][] CreateJaggedArray(int rows, int columns)
    {
        int[][] result = new int[rows][];
        for (int row = 0; row < rows; row++)
            result[row] = new int[columns];
        return result;
    }
}

/*
 * Encodes a 255-symbol codeword over 8-bit symbols, corrupts some symbols and checks that decoding
 * restores it or throws.
 */
using System;
using ErrorCorrection;
using Xunit;

public class ReedSolomonTests
{
    static int[] Encode(int parity, out ReedSolomon codec)
    {
        // Message and parity together fill 255 symbols; only the leading 19 are nonzero.
        int[] message = new int[255 - parity];
        int[] start = { 236, 80, 70, 246, 54, 36, 21, 5, 18, 6, 50, 151, 6, 50, 151, 134, 70, 5, 65 };
        Array.Copy(start, message, start.Length);
        codec = new ReedSolomon(8, new int[] { 1, 0, 1, 1, 1, 0, 0, 0, 1 }, message.Length, parity);
        return codec.Encode(message);
    }

    [Fact]
    public void DecodeCorrectsUpToHalfTheParity()
    {
        int[] encoded = Encode(7, out ReedSolomon codec);
        int[] received = (int[])encoded.Clone();
        // Three symbol errors with 7 parity symbols are within the floor(7 / 2) = 3 correctable.
        received[34] ^= 137;
        received[32] ^= 137;
        received[51] ^= 79;
        Assert.Equal(encoded, codec.Decode(received));
    }

    [Fact]
    public void DecodeRejectsMoreErrorsThanItCanCorrect()
    {
        int[] encoded = Encode(10, out ReedSolomon codec);
        // Six errors exceed the 5 that 10 parity symbols can fix.
        foreach (int position in new[] { 2, 9, 17, 23, 31, 44 }) encoded[position] ^= 90;
        Exception error = Assert.ThrowsAny<Exception>(() => codec.Decode(encoded));
        Assert.Equal("Cannot solve RS errors", error.Message);
    }
}

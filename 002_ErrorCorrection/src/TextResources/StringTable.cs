/*
 * Serves 173 fixed text entries from one byte array, each through its own parameterless accessor.
 * The static constructor allocates the cache and XORs every stored byte with its index and 170
 * before any accessor can run, so from then on the array holds the UTF-8 bytes that the accessors
 * read. Each accessor returns its cached string if there is one; otherwise it calls DecodeString
 * with a fixed slot index, byte offset and byte length, which decodes that slice and stores it in
 * the slot. Entries sit back to back, each offset being the previous offset plus the previous
 * length, and they end at byte 1697.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace TextResources
{
    /// <summary>
    /// The class is internal, so only code in the same assembly can call its accessors.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// After the static constructor finishes, this holds the transformed bytes that every slice
        /// is decoded from. A change made to it after an entry has been cached does not reach the
        /// cached string.
        /// </summary>
        internal static byte[] encodedData;

        /// <summary>
        /// Has one slot per accessor, indexed 0 to 172; a null slot means that entry has not been
        /// decoded yet.
        /// </summary>
        internal static string[] textCache;

        /// <summary>
        /// Runs once, before the first access to any static member, so the transform is applied
        /// exactly once and no accessor ever reads untransformed bytes.
        /// </summary>
        static StringTable()
        {
            // The size 173 matches accessors GetString0 through GetString172. An accessor with a
            // higher index needs this raised, or its cache write throws IndexOutOfRangeException.
            textCache = new string[173];
            // Entries are laid out in the order of their accessors' offsets. Changing the byte
            // length of one entry shifts the offset of every entry after it.
            encodedData = new byte[] { 155, 155, 153, 153, 159, 159, 156, 157, 146, 147, 145, 145, 150, 150, 148, 148, 138, 138, 136, 137, 142, 142, 140, 141, 131, 131, 128, 128, 134, 134, 133, 133, 187, 186, 185, 184, 190, 191, 189, 188, 179, 178, 177, 177, 182, 182, 180, 180, 171, 171, 169, 168, 174, 174, 172, 173, 163, 163, 161, 160, 167, 167, 164, 165, 219, 219, 217, 216, 223, 222, 221, 220, 210, 211, 209, 208, 214, 215, 212, 213, 202, 203, 201, 200, 206, 207, 205, 204, 195, 195, 193, 193, 198, 198, 197, 196, 251, 250, 248, 249, 255, 255, 253, 252, 243, 242, 240, 241, 247, 247, 245, 245, 235, 235, 233, 233, 238, 239, 236, 237, 227, 226, 225, 225, 231, 230, 229, 228, 27, 27, 24, 25, 31, 31, 28, 28, 19, 18, 16, 17, 23, 23, 21, 20, 11, 10, 8, 9, 15, 14, 13, 12, 3, 2, 1, 1, 7, 6, 4, 4, 58, 58, 56, 56, 62, 62, 61, 60, 51, 51, 48, 49, 55, 55, 52, 52, 43, 42, 40, 40, 47, 46, 44, 45, 35, 34, 32, 33, 38, 38, 36, 36, 91, 90, 89, 88, 95, 95, 92, 93, 83, 82, 80, 81, 86, 86, 85, 85, 74, 75, 73, 72, 78, 78, 77, 77, 66, 67, 65, 65, 70, 71, 68, 69, 123, 122, 121, 121, 127, 127, 124, 124, 114, 114, 113, 112, 118, 118, 117, 117, 106, 107, 105, 105, 111, 110, 108, 108, 98, 99, 96, 96, 102, 103, 101, 101, 154, 154, 152, 153, 159, 158, 157, 157, 147, 146, 145, 144, 151, 151, 148, 149, 139, 138, 137, 137, 142, 142, 141, 140, 130, 131, 129, 128, 135, 135, 132, 132, 187, 187, 184, 184, 191, 190, 188, 188, 178, 179, 176, 177, 182, 183, 180, 181, 171, 170, 169, 169, 175, 174, 172, 173, 162, 162, 160, 161, 166, 167, 164, 165, 219, 219, 216, 216, 222, 222, 220, 220, 210, 210, 208, 209, 214, 214, 213, 213, 203, 203, 200, 201, 206, 206, 205, 205, 194, 195, 192, 193, 199, 199, 196, 197, 250, 251, 249, 248, 255, 255, 253, 252, 242, 242, 241, 241, 247, 247, 245, 245, 235, 235, 233, 232, 239, 238, 237, 237, 227, 226, 224, 225, 230, 231, 228, 228, 27, 27, 25, 25, 30, 31, 28, 28, 19, 18, 17, 16, 23, 23, 20, 20, 11, 11, 8, 9, 15, 15, 13, 12, 3, 3, 1, 1, 6, 7, 4, 5, 58, 58, 57, 57, 62, 62, 60, 61, 51, 51, 48, 48, 54, 54, 53, 53, 43, 43, 40, 41, 47, 47, 44, 45, 34, 34, 33, 33, 38, 39, 36, 37, 91, 90, 88, 88, 94, 94, 93, 92, 82, 82, 81, 81, 87, 86, 84, 84, 74, 75, 73, 73, 79, 79, 77, 76, 67, 66, 65, 65, 71, 70, 68, 68, 122, 122, 29, 39, 61, 58, 60, 61, 45, 49, 52, 36, 34, 103, 42, 32, 41, 47, 49, 55, 57, 127, 51, 59, 114, 22, 19, 24, 3, 57, 39, 32, 218, 219, 199, 219, 218, 202, 200, 141, 207, 204, 196, 196, 134, 206, 202, 193, 211, 216, 217, 205, 209, 205, 156, 232, 220, 216, 223, 198, 216, 151, 241, 246, 195, 189, 203, 184, 188, 198, 189, 181, 205, 177, 180, 212, 181, 183, 164, 182, 172, 181, 172, 171, 169, 219, 173, 174, 216, 162, 169, 193, 164, 162, 194, 166, 219, 207, 219, 222, 193, 219, 223, 223, 218, 166, 209, 213, 173, 213, 212, 180, 200, 205, 175, 202, 204, 218, 207, 197, 200, 199, 196, 194, 207, 177, 197, 192, 134, 249, 249, 155, 252, 248, 148, 254, 241, 233, 243, 248, 242, 134, 245, 245, 157, 234, 238, 148, 236, 237, 143, 239, 234, 138, 227, 229, 253, 227, 228, 224, 104, 26, 25, 97, 31, 24, 98, 31, 17, 119, 18, 24, 124, 20, 17, 8, 14, 10, 123, 88, 80, 81, 83, 73, 18, 64, 95, 93, 64, 82, 20, 103, 89, 43, 109, 123, 124, 96, 126, 126, 84, 98, 108, 116, 99, 39, 44, 108, 116, 111, 49, 35, 62, 21, 74, 124, 126, 102, 117, 49, 62, 68, 96, 103, 3, 5, 15, 64, 84, 79, 102, 53, 83, 89, 64, 56, 87, 93, 68, 61, 72, 65, 88, 32, 76, 69, 92, 37, 65, 73, 80, 40, 69, 77, 84, 49, 47, 40, 39, 45, 39, 33, 43, 109, 49, 54, 35, 34, 35, 52, 55, 35, 47, 55, 52, 121, 99, 127, 25, 30, 114, 31, 53, 39, 51, 59, 105, 54, 197, 197, 220, 219, 207, 220, 216, 231, 150, 239, 128, 240, 244, 228, 203, 193, 223, 155, 238, 208, 205, 214, 211, 211, 146, 214, 198, 208, 218, 194, 213, 193, 227, 228, 230, 169, 248, 234, 254, 254, 235, 236, 238, 246, 241, 240, 170, 239, 251, 237, 249, 173, 242, 250, 239, 238, 188, 240, 255, 252, 187, 186, 185, 184, 199, 198, 197, 196, 195, 194, 193, 192, 207, 206, 205, 204, 203, 202, 201, 200, 215, 214, 213, 212, 211, 210, 209, 208, 223, 222, 221, 220, 219, 218, 217, 216, 231, 230, 229, 228, 227, 226, 225, 154, 131, 145, 142, 136, 136, 128, 229, 229, 150, 146, 149, 144, 138, 158, 136, 148, 157, 157, 131, 241, 153, 145, 244, 129, 98, 110, 8, 108, 120, 110, 96, 120, 99, 119, 105, 110, 104, 7, 114, 96, 104, 104, 113, 118, 112, 5, 117, 73, 18, 68, 89, 93, 90, 23, 80, 92, 121, 123, 100, 104, 119, 47, 120, 101, 107, 112, 32, 111, 105, 115, 109, 102, 127, 53, 81, 109, 62, 104, 117, 113, 126, 51, 98, 112, 120, 115, 123, 120, 6, 18, 72, 27, 11, 31, 0, 12, 1, 6, 64, 18, 9, 10, 1, 69, 25, 19, 25, 11, 31, 28, 8, 24, 0, 0, 80, 24, 24, 87, 0, 29, 47, 107, 58, 44, 47, 43, 108, 59, 35, 47, 53, 36, 104, 106, 100, 17, 50, 62, 120, 60, 40, 62, 48, 40, 51, 39, 57, 62, 56, 119, 34, 48, 216, 216, 193, 198, 192, 143, 195, 203, 130, 215, 200, 196, 134, 215, 214, 202, 222, 206, 219, 205, 158, 220, 221, 211, 146, 220, 222, 221, 207, 151, 214, 208, 170, 254, 251, 236, 234, 175, 234, 226, 240, 163, 229, 247, 231, 235, 241, 228, 238, 242, 247, 247, 190, 239, 233, 239, 226, 252, 227, 244, 229, 185, 180, 184, 202, 178, 135, 156, 206, 130, 141, 148, 194, 141, 143, 149, 198, 142, 138, 134, 150, 142, 156, 156, 222, 158, 146, 132, 210, 144, 159, 156, 134, 152, 154, 144, 164, 191, 232, 166, 168, 239, 184, 165, 171, 176, 224, 183, 163, 181, 183, 172, 181, 181, 248, 176, 176, 255, 189, 179, 171, 243, 182, 184, 184, 182, 184, 245, 90, 89, 71, 77, 91, 76, 88, 13, 77, 81, 0, 64, 86, 87, 72, 76, 89, 90, 76, 80, 81, 81, 18, 16, 18, 106, 95, 68, 22, 90, 85, 76, 42, 101, 103, 125, 46, 125, 105, 105, 107, 112, 116, 115, 111, 101, 113, 113, 127, 59, 121, 119, 103, 63, 127, 114, 127, 99, 127, 127, 115, 121, 96, 102, 74, 4, 14, 73, 26, 7, 5, 30, 66, 19, 18, 14, 2, 18, 7, 17, 84, 86, 88, 32, 17, 10, 92, 16, 7, 0, 4, 81, 18, 18, 24, 16, 62, 46, 104, 61, 38, 38, 63, 109, 49, 44, 38, 53, 49, 38, 54, 32, 122, 58, 62, 45, 59, 45, 124, 110, 98, 115, 52, 48, 47, 36, 116, 60, 204, 139, 209, 198, 219, 143, 196, 204, 212, 198, 128, 207, 201, 211, 132, 213, 207, 201, 219, 209, 223, 204, 217, 217, 146, 199, 216, 212, 150, 209, 193, 217, 230, 171, 254, 236, 252, 252, 229, 226, 236, 173, 173, 161, 212, 226, 242, 224, 232, 232, 253, 185, 251, 241, 251, 244, 252, 246, 245, 227, 255, 249, 243, 185, 202, 153, 141, 159, 139, 157, 159, 136, 194, 128, 143, 140, 150, 142, 136, 140, 148, 156, 212, 217, 145, 141, 220, 153, 155, 128, 145, 130, 133, 146, 153, 151, 166, 178, 232, 166, 168, 239, 184, 165, 167, 227, 147, 174, 160, 179, 179, 164, 168, 190, 248, 176, 173, 255, 185, 165, 162, 161, 181, 162, 165, 187, 173, 245, 90, 89, 71, 65, 71, 77, 69, 89, 71, 71, 14, 64, 84, 66, 69, 81, 85, 75, 24, 91, 81, 75, 72, 82, 95, 19, 92, 84, 80, 67, 20, 71, 99, 108, 96, 125, 46, 103, 44, 123, 34, 74, 110, 117, 99, 117, 119, 96, 121, 111, 104, 118, 109, 94, 80, 84, 85, 93, 86, 88, 88, 83, 81, 71, 44, 2, 6, 13, 11, 29, 76, 29, 3, 23, 20, 4, 20, 9, 68, 3, 21, 14, 22, 29, 94, 83, 47, 24, 17, 28, 30, 21, 86, 7, 27, 28, 36, 63, 104, 39, 33, 59, 108, 36, 44, 99, 33, 51, 35, 38, 100, 101, 41, 62, 59, 54, 48, 59, 124, 125, 3, 1, 19, 62, 50, 50, 116, 51, 197, 222, 198, 205, 142, 227, 197, 195, 199, 146, 128, 192, 200, 192, 200, 192, 154, 247, 209, 215, 219, 141, 156, 220, 220, 212, 220, 212, 150, 199, 213, 219, 239, 231, 230, 236, 246, 251, 200, 232, 224, 246, 231, 161, 241, 238, 234, 225, 245, 236, 184, 181, 190, 191, 177, 189, 209, 242, 254, 255, 249, 227, 180, 252, 132, 159, 141, 155, 157, 138, 143, 153, 194, 143, 137, 143, 131, 148, 183, 137, 149, 139, 157, 217, 173, 147, 147, 141, 151, 211, 145, 159, 145, 155, 145, 213, 226, 226, 232, 160, 243, 156, 173, 187, 171, 173, 167, 225, 137, 165, 174, 160, 185, 175, 248, 176, 173, 255, 178, 178, 166, 243, 177, 241, 132, 158, 186, 161, 79, 76, 77, 91, 3, 75, 73, 79, 87, 68, 13, 69, 67, 69, 81, 66, 92, 82, 86, 93, 91, 77, 88, 88, 80, 70, 87, 119, 95, 89, 80, 80, 120 };
            // XOR is its own inverse, so to decode to a byte v at position i, the stored byte must
            // be v ^ i ^ 170, taken in the low 8 bits.
            for (int i = 0; i < encodedData.Length; i++)
                encodedData[i] = (byte)(encodedData[i] ^ i ^ 170);
        }

        /// <summary>
        /// Decodes length bytes from offset as UTF-8 and caches the result under index. Offsets and
        /// lengths count bytes, not characters, so a multi-byte character fills several positions
        /// and the string can be shorter than length.
        /// </summary>
        private static string DecodeString(int index, int offset, int length)
        {
            // Encoding.UTF8.GetString throws ArgumentOutOfRangeException when offset + length runs
            // past the array end. It substitutes U+FFFD for bytes that are not valid UTF-8, such
            // as a slice cut inside a multi-byte character.
            string text = Encoding.UTF8.GetString(encodedData, offset, length);
            // Filling the slot before returning lets later calls skip decoding. Concurrent first
            // calls may each decode and write an equal string, and the later write replaces the
            // earlier one.
            textCache[index] = text;
            return text;
        }

        /// <summary>
        /// Every accessor uses ??, so the slot is read first and DecodeString runs only while it is
        /// null; after that the cached string is returned on each call.
        /// </summary>
        public static string GetString0() => textCache[0] ?? DecodeString(0, 0, 15);

        /// <summary>
        /// Entries 0 to 31 are all 15 bytes long, so entry n starts at 15 × n; here 15 × 1 = 15.
        /// </summary>
        public static string GetString1() => textCache[1] ?? DecodeString(1, 15, 15);

        public static string GetString2() => textCache[2] ?? DecodeString(2, 30, 15);

        public static string GetString3() => textCache[3] ?? DecodeString(3, 45, 15);

        public static string GetString4() => textCache[4] ?? DecodeString(4, 60, 15);

        public static string GetString5() => textCache[5] ?? DecodeString(5, 75, 15);

        /// <summary>
        /// Entry 6 starts at 6 × 15 = 90 and covers bytes 90 to 104.
        /// </summary>
        public static string GetString6() => textCache[6] ?? DecodeString(6, 90, 15);

        /// <summary>
        /// Entry 7 keeps the same 15-byte stride: 7 × 15 = 105, covering bytes 105 to 119.
        /// </summary>
        public static string GetString7() => textCache[7] ?? DecodeString(7, 105, 15);

        public static string GetString8() => textCache[8] ?? DecodeString(8, 120, 15);

        public static string GetString9() => textCache[9] ?? DecodeString(9, 135, 15);

        /// <summary>
        /// Entry 10 starts at 10 × 15 = 150 and ends at byte 164.
        /// </summary>
        public static string GetString10() => textCache[10] ?? DecodeString(10, 150, 15);

        public static string GetString11() => textCache[11] ?? DecodeString(11, 165, 15);

        public static string GetString12() => textCache[12] ?? DecodeString(12, 180, 15);

        public static string GetString13() => textCache[13] ?? DecodeString(13, 195, 15);

        public static string GetString14() => textCache[14] ?? DecodeString(14, 210, 15);

        /// <summary>
        /// Entry 15 starts at 15 × 15 = 225 and ends at 239, just before entry 16 at 240.
        /// </summary>
        public static string GetString15() => textCache[15] ?? DecodeString(15, 225, 15);

        public static string GetString16() => textCache[16] ?? DecodeString(16, 240, 15);

        public static string GetString17() => textCache[17] ?? DecodeString(17, 255, 15);

        public static string GetString18() => textCache[18] ?? DecodeString(18, 270, 15);

        public static string GetString19() => textCache[19] ?? DecodeString(19, 285, 15);

        public static string GetString20() => textCache[20] ?? DecodeString(20, 300, 15);

        /// <summary>
        /// Entry 21 covers 315 to 329, since 21 × 15 = 315.
        /// </summary>
        public static string GetString21() => textCache[21] ?? DecodeString(21, 315, 15);

        public static string GetString22() => textCache[22] ?? DecodeString(22, 330, 15);

        public static string GetString23() => textCache[23] ?? DecodeString(23, 345, 15);

        public static string GetString24() => textCache[24] ?? DecodeString(24, 360, 15);

        /// <summary>
        /// Entry 25 starts at 25 × 15 = 375.
        /// </summary>
        public static string GetString25() => textCache[25] ?? DecodeString(25, 375, 15);

        public static string GetString26() => textCache[26] ?? DecodeString(26, 390, 15);

        public static string GetString27() => textCache[27] ?? DecodeString(27, 405, 15);

        public static string GetString28() => textCache[28] ?? DecodeString(28, 420, 15);

        public static string GetString29() => textCache[29] ?? DecodeString(29, 435, 15);

        public static string GetString30() => textCache[30] ?? DecodeString(30, 450, 15);

        /// <summary>
        /// Entry 31 is the last 15-byte entry, bytes 465 to 479, so the next offset is 480.
        /// </summary>
        public static string GetString31() => textCache[31] ?? DecodeString(31, 465, 15);

        /// <summary>
        /// This entry reads zero bytes at offset 480, so entry 33 starts at that same offset; a
        /// zero length moves the running offset by nothing.
        /// </summary>
        public static string GetString32() => textCache[32] ?? DecodeString(32, 480, 0);

        public static string GetString33() => textCache[33] ?? DecodeString(33, 480, 1);

        /// <summary>
        /// Entry 34 is one byte at 481. registerAppArgs stores it as the value of property 172 when
        /// an argument matches entry 171.
        /// </summary>
        public static string GetString34() => textCache[34] ?? DecodeString(34, 481, 1);

        /// <summary>
        /// Entry 35 spans 26 bytes, 482 to 507, so entry 36 starts at 508.
        /// </summary>
        public static string GetString35() => textCache[35] ?? DecodeString(35, 482, 26);

        /// <summary>
        /// Entry 36 is 27 bytes, 508 to 534, and entry 37 follows at 535.
        /// </summary>
        public static string GetString36() => textCache[36] ?? DecodeString(36, 508, 27);

        /// <summary>
        /// Entry 37 covers 535 to 544. From entry 38 on, entries of one or two bytes follow back to
        /// back.
        /// </summary>
        public static string GetString37() => textCache[37] ?? DecodeString(37, 535, 10);

        /// <summary>
        /// Entries 38 through 115 are each one or two bytes, and each offset advances by exactly
        /// the previous length, so entry 39 is at 545 + 1 = 546.
        /// </summary>
        public static string GetString38() => textCache[38] ?? DecodeString(38, 545, 1);

        public static string GetString39() => textCache[39] ?? DecodeString(39, 546, 1);

        /// <summary>
        /// Entry 40 is two bytes, 547 and 548, so entry 41 starts at 549.
        /// </summary>
        public static string GetString40() => textCache[40] ?? DecodeString(40, 547, 2);

        public static string GetString41() => textCache[41] ?? DecodeString(41, 549, 1);

        public static string GetString42() => textCache[42] ?? DecodeString(42, 550, 2);

        /// <summary>
        /// Entry 43 is one byte at 552, between two-byte entries 42 and 44.
        /// </summary>
        public static string GetString43() => textCache[43] ?? DecodeString(43, 552, 1);

        public static string GetString44() => textCache[44] ?? DecodeString(44, 553, 2);

        public static string GetString45() => textCache[45] ?? DecodeString(45, 555, 1);

        public static string GetString46() => textCache[46] ?? DecodeString(46, 556, 2);

        public static string GetString47() => textCache[47] ?? DecodeString(47, 558, 1);

        /// <summary>
        /// Entry 48 is two bytes at 559 and 560, so entry 49 starts at 561.
        /// </summary>
        public static string GetString48() => textCache[48] ?? DecodeString(48, 559, 2);

        public static string GetString49() => textCache[49] ?? DecodeString(49, 561, 1);

        public static string GetString50() => textCache[50] ?? DecodeString(50, 562, 2);

        public static string GetString51() => textCache[51] ?? DecodeString(51, 564, 1);

        /// <summary>
        /// Entries 51 and 52 are single bytes in a row, at 564 and 565, so entry 53 starts at 566.
        /// </summary>
        public static string GetString52() => textCache[52] ?? DecodeString(52, 565, 1);

        public static string GetString53() => textCache[53] ?? DecodeString(53, 566, 2);

        public static string GetString54() => textCache[54] ?? DecodeString(54, 568, 1);

        public static string GetString55() => textCache[55] ?? DecodeString(55, 569, 2);

        /// <summary>
        /// Entry 56 is one byte at 571, after entry 55 at 569 + 2.
        /// </summary>
        public static string GetString56() => textCache[56] ?? DecodeString(56, 571, 1);

        public static string GetString57() => textCache[57] ?? DecodeString(57, 572, 2);

        public static string GetString58() => textCache[58] ?? DecodeString(58, 574, 1);

        public static string GetString59() => textCache[59] ?? DecodeString(59, 575, 2);

        /// <summary>
        /// Entry 60 is one byte at 577, and entry 61 takes 578 and 579.
        /// </summary>
        public static string GetString60() => textCache[60] ?? DecodeString(60, 577, 1);

        public static string GetString61() => textCache[61] ?? DecodeString(61, 578, 2);

        public static string GetString62() => textCache[62] ?? DecodeString(62, 580, 1);

        public static string GetString63() => textCache[63] ?? DecodeString(63, 581, 2);

        public static string GetString64() => textCache[64] ?? DecodeString(64, 583, 1);

        /// <summary>
        /// Entries 64, 65 and 66 are single bytes at 583, 584 and 585, and a two-byte entry resumes
        /// at 586.
        /// </summary>
        public static string GetString65() => textCache[65] ?? DecodeString(65, 584, 1);

        public static string GetString66() => textCache[66] ?? DecodeString(66, 585, 1);

        public static string GetString67() => textCache[67] ?? DecodeString(67, 586, 2);

        public static string GetString68() => textCache[68] ?? DecodeString(68, 588, 1);

        public static string GetString69() => textCache[69] ?? DecodeString(69, 589, 2);

        public static string GetString70() => textCache[70] ?? DecodeString(70, 591, 1);

        public static string GetString71() => textCache[71] ?? DecodeString(71, 592, 2);

        /// <summary>
        /// Entry 72 is one byte at 594, after entry 71 at 592 + 2.
        /// </summary>
        public static string GetString72() => textCache[72] ?? DecodeString(72, 594, 1);

        public static string GetString73() => textCache[73] ?? DecodeString(73, 595, 2);

        public static string GetString74() => textCache[74] ?? DecodeString(74, 597, 1);

        public static string GetString75() => textCache[75] ?? DecodeString(75, 598, 2);

        public static string GetString76() => textCache[76] ?? DecodeString(76, 600, 1);

        public static string GetString77() => textCache[77] ?? DecodeString(77, 601, 2);

        public static string GetString78() => textCache[78] ?? DecodeString(78, 603, 1);

        /// <summary>
        /// Entries 78, 79 and 80 are single bytes at 603, 604 and 605, and entry 81 takes 606 and
        /// 607.
        /// </summary>
        public static string GetString79() => textCache[79] ?? DecodeString(79, 604, 1);

        public static string GetString80() => textCache[80] ?? DecodeString(80, 605, 1);

        public static string GetString81() => textCache[81] ?? DecodeString(81, 606, 2);

        public static string GetString82() => textCache[82] ?? DecodeString(82, 608, 1);

        public static string GetString83() => textCache[83] ?? DecodeString(83, 609, 2);

        /// <summary>
        /// Entry 84 is one byte at 611, so entry 85 starts at 612.
        /// </summary>
        public static string GetString84() => textCache[84] ?? DecodeString(84, 611, 1);

        public static string GetString85() => textCache[85] ?? DecodeString(85, 612, 2);

        public static string GetString86() => textCache[86] ?? DecodeString(86, 614, 1);

        public static string GetString87() => textCache[87] ?? DecodeString(87, 615, 2);

        public static string GetString88() => textCache[88] ?? DecodeString(88, 617, 1);

        public static string GetString89() => textCache[89] ?? DecodeString(89, 618, 2);

        public static string GetString90() => textCache[90] ?? DecodeString(90, 620, 1);

        /// <summary>
        /// Entries 90 and 91 are single bytes at 620 and 621.
        /// </summary>
        public static string GetString91() => textCache[91] ?? DecodeString(91, 621, 1);

        public static string GetString92() => textCache[92] ?? DecodeString(92, 622, 2);

        public static string GetString93() => textCache[93] ?? DecodeString(93, 624, 1);

        public static string GetString94() => textCache[94] ?? DecodeString(94, 625, 2);

        public static string GetString95() => textCache[95] ?? DecodeString(95, 627, 1);

        public static string GetString96() => textCache[96] ?? DecodeString(96, 628, 2);

        /// <summary>
        /// Entry 97 is one byte at 630, and entry 98 takes 631 and 632.
        /// </summary>
        public static string GetString97() => textCache[97] ?? DecodeString(97, 630, 1);

        public static string GetString98() => textCache[98] ?? DecodeString(98, 631, 2);

        public static string GetString99() => textCache[99] ?? DecodeString(99, 633, 1);

        public static string GetString100() => textCache[100] ?? DecodeString(100, 634, 2);

        public static string GetString101() => textCache[101] ?? DecodeString(101, 636, 1);

        public static string GetString102() => textCache[102] ?? DecodeString(102, 637, 2);

        /// <summary>
        /// Entries 103 and 104 are single bytes at 639 and 640.
        /// </summary>
        public static string GetString103() => textCache[103] ?? DecodeString(103, 639, 1);

        public static string GetString104() => textCache[104] ?? DecodeString(104, 640, 1);

        public static string GetString105() => textCache[105] ?? DecodeString(105, 641, 2);

        public static string GetString106() => textCache[106] ?? DecodeString(106, 643, 1);

        public static string GetString107() => textCache[107] ?? DecodeString(107, 644, 2);

        public static string GetString108() => textCache[108] ?? DecodeString(108, 646, 1);

        /// <summary>
        /// Entry 109 is two bytes, 647 and 648.
        /// </summary>
        public static string GetString109() => textCache[109] ?? DecodeString(109, 647, 2);

        public static string GetString110() => textCache[110] ?? DecodeString(110, 649, 1);

        public static string GetString111() => textCache[111] ?? DecodeString(111, 650, 2);

        public static string GetString112() => textCache[112] ?? DecodeString(112, 652, 1);

        public static string GetString113() => textCache[113] ?? DecodeString(113, 653, 2);

        public static string GetString114() => textCache[114] ?? DecodeString(114, 655, 1);

        /// <summary>
        /// Entry 115 closes the short run at bytes 656 and 657, and the entries after it are longer
        /// again.
        /// </summary>
        public static string GetString115() => textCache[115] ?? DecodeString(115, 656, 2);

        /// <summary>
        /// Entry 116 covers 22 bytes, 658 to 679.
        /// </summary>
        public static string GetString116() => textCache[116] ?? DecodeString(116, 658, 22);

        public static string GetString117() => textCache[117] ?? DecodeString(117, 680, 13);

        /// <summary>
        /// Entry 118 starts at 680 + 13 = 693 and runs 17 bytes to 709.
        /// </summary>
        public static string GetString118() => textCache[118] ?? DecodeString(118, 693, 17);

        public static string GetString119() => textCache[119] ?? DecodeString(119, 710, 1);

        /// <summary>
        /// Entries 120 to 125 are 4 bytes each, starting at 711 and stepping by 4 up to 731.
        /// </summary>
        public static string GetString120() => textCache[120] ?? DecodeString(120, 711, 4);

        public static string GetString121() => textCache[121] ?? DecodeString(121, 715, 4);

        public static string GetString122() => textCache[122] ?? DecodeString(122, 719, 4);

        /// <summary>
        /// Entry 123 starts at 711 + 3 × 4 = 723.
        /// </summary>
        public static string GetString123() => textCache[123] ?? DecodeString(123, 723, 4);

        public static string GetString124() => textCache[124] ?? DecodeString(124, 727, 4);

        /// <summary>
        /// Entry 125 ends at 734, so entry 126 begins at 735.
        /// </summary>
        public static string GetString125() => textCache[125] ?? DecodeString(125, 731, 4);

        public static string GetString126() => textCache[126] ?? DecodeString(126, 735, 23);

        /// <summary>
        /// Entry 127 starts at 735 + 23 = 758 and covers 9 bytes.
        /// </summary>
        public static string GetString127() => textCache[127] ?? DecodeString(127, 758, 9);

        public static string GetString128() => textCache[128] ?? DecodeString(128, 767, 8);

        /// <summary>
        /// Entry 129 spans 36 bytes, 775 to 810.
        /// </summary>
        public static string GetString129() => textCache[129] ?? DecodeString(129, 775, 36);

        public static string GetString130() => textCache[130] ?? DecodeString(130, 811, 17);

        /// <summary>
        /// Entry 131 reads 43 bytes from 828, ending at 870.
        /// </summary>
        public static string GetString131() => textCache[131] ?? DecodeString(131, 828, 43);

        public static string GetString132() => textCache[132] ?? DecodeString(132, 871, 47);

        public static string GetString133() => textCache[133] ?? DecodeString(133, 918, 28);

        /// <summary>
        /// Entry 134 runs from 946 for 59 bytes; 946 + 59 = 1005, where entry 135 begins.
        /// </summary>
        public static string GetString134() => textCache[134] ?? DecodeString(134, 946, 59);

        public static string GetString135() => textCache[135] ?? DecodeString(135, 1005, 82);

        /// <summary>
        /// Entry 136 reads 88 bytes from 1087. If those bytes hold multi-byte UTF-8 characters, the
        /// string has fewer than 88 characters.
        /// </summary>
        public static string GetString136() => textCache[136] ?? DecodeString(136, 1087, 88);

        /// <summary>
        /// Entry 137 begins at 1087 + 88 = 1175.
        /// </summary>
        public static string GetString137() => textCache[137] ?? DecodeString(137, 1175, 58);

        public static string GetString138() => textCache[138] ?? DecodeString(138, 1233, 89);

        /// <summary>
        /// Entry 139 is the longest entry at 97 bytes, 1322 to 1418.
        /// </summary>
        public static string GetString139() => textCache[139] ?? DecodeString(139, 1322, 97);

        /// <summary>
        /// Entry 140 starts at 1322 + 97 = 1419.
        /// </summary>
        public static string GetString140() => textCache[140] ?? DecodeString(140, 1419, 4);

        public static string GetString141() => textCache[141] ?? DecodeString(141, 1423, 4);

        /// <summary>
        /// Entry 142 spans 7 bytes, 1427 to 1433.
        /// </summary>
        public static string GetString142() => textCache[142] ?? DecodeString(142, 1427, 7);

        public static string GetString143() => textCache[143] ?? DecodeString(143, 1434, 5);

        public static string GetString144() => textCache[144] ?? DecodeString(144, 1439, 6);

        /// <summary>
        /// Entries 145 and 146 are two bytes each, at 1445–1446 and 1447–1448.
        /// </summary>
        public static string GetString145() => textCache[145] ?? DecodeString(145, 1445, 2);

        public static string GetString146() => textCache[146] ?? DecodeString(146, 1447, 2);

        /// <summary>
        /// Entry 147 covers 9 bytes, 1449 to 1457.
        /// </summary>
        public static string GetString147() => textCache[147] ?? DecodeString(147, 1449, 9);

        public static string GetString148() => textCache[148] ?? DecodeString(148, 1458, 3);

        /// <summary>
        /// Entry 149 starts at 1458 + 3 = 1461.
        /// </summary>
        public static string GetString149() => textCache[149] ?? DecodeString(149, 1461, 11);

        public static string GetString150() => textCache[150] ?? DecodeString(150, 1472, 21);

        /// <summary>
        /// Entry 151 is one byte at 1493, between the 21-byte entry 150 and the 25-byte entry 152.
        /// </summary>
        public static string GetString151() => textCache[151] ?? DecodeString(151, 1493, 1);

        public static string GetString152() => textCache[152] ?? DecodeString(152, 1494, 25);

        /// <summary>
        /// Entry 153 starts at 1494 + 25 = 1519.
        /// </summary>
        public static string GetString153() => textCache[153] ?? DecodeString(153, 1519, 9);

        public static string GetString154() => textCache[154] ?? DecodeString(154, 1528, 13);

        /// <summary>
        /// Entries 155 and 156 are both 12 bytes, starting at 1541 and 1553.
        /// </summary>
        public static string GetString155() => textCache[155] ?? DecodeString(155, 1541, 12);

        public static string GetString156() => textCache[156] ?? DecodeString(156, 1553, 12);

        public static string GetString157() => textCache[157] ?? DecodeString(157, 1565, 5);

        /// <summary>
        /// Entry 158 is 4 bytes, 1570 to 1573.
        /// </summary>
        public static string GetString158() => textCache[158] ?? DecodeString(158, 1570, 4);

        public static string GetString159() => textCache[159] ?? DecodeString(159, 1574, 12);

        /// <summary>
        /// Entries 160 and 161 are three bytes each, at 1586 and 1589.
        /// </summary>
        public static string GetString160() => textCache[160] ?? DecodeString(160, 1586, 3);

        public static string GetString161() => textCache[161] ?? DecodeString(161, 1589, 3);

        /// <summary>
        /// Entry 162 reads 22 bytes, 1592 to 1613.
        /// </summary>
        public static string GetString162() => textCache[162] ?? DecodeString(162, 1592, 22);

        public static string GetString163() => textCache[163] ?? DecodeString(163, 1614, 6);

        /// <summary>
        /// Entry 164 starts at 1614 + 6 = 1620.
        /// </summary>
        public static string GetString164() => textCache[164] ?? DecodeString(164, 1620, 12);

        /// <summary>
        /// Entries 165 and 166 are single bytes at 1632 and 1633.
        /// </summary>
        public static string GetString165() => textCache[165] ?? DecodeString(165, 1632, 1);

        public static string GetString166() => textCache[166] ?? DecodeString(166, 1633, 1);

        /// <summary>
        /// Entry 167 is three bytes at 1634, so entry 168 starts at 1637.
        /// </summary>
        public static string GetString167() => textCache[167] ?? DecodeString(167, 1634, 3);

        public static string GetString168() => textCache[168] ?? DecodeString(168, 1637, 7);

        /// <summary>
        /// Entry 169 is the message IntValue.CompareTo throws with for a non-IntValue argument; it
        /// spans 1644 to 1667.
        /// </summary>
        public static string GetString169() => textCache[169] ?? DecodeString(169, 1644, 24);

        /// <summary>
        /// Entry 170, bytes 1668 to 1673, is compared by registerAppArgs with each argument after
        /// ToLower() to switch debug on.
        /// </summary>
        public static string GetString170() => textCache[170] ?? DecodeString(170, 1668, 6);

        /// <summary>
        /// Entry 171, bytes 1674 to 1685, is the other value registerAppArgs compares lowercased
        /// arguments with.
        /// </summary>
        public static string GetString171() => textCache[171] ?? DecodeString(171, 1674, 12);

        /// <summary>
        /// Entry 172, bytes 1686 to 1696, is the last entry and the property name registerAppArgs
        /// sets. An added entry would start at 1697.
        /// </summary>
        public static string GetString172() => textCache[172] ?? DecodeString(172, 1686, 11);
    }
}

/*
 * Turns a square grid of sampled module values into decoded character and byte values, and reports
 * the error correction level. Decode stores the grid, its side length and the version derived from
 * that length. It then runs the steps in a fixed order: ReadFormat picks level and mask,
 * MarkFunctionModules records which modules carry no data, ReadCodewords unmasks the other modules
 * into codewords, CorrectBlocks de-interleaves and corrects them, and DecodeSegments reads mode
 * segments from the corrected bits. The steps share state through instance fields, so each relies
 * on fields set by the steps before it. Any unreadable part throws, so a returned result is always
 * marked successful.
 */
using System;
using System.Collections;
using SELTANIA.Vision.QRCode;
using TextResources;

namespace ErrorCorrection
{
    /**
    * Decodes the sampled module grid of a QR code: format information, mask,
    * codewords, error correction blocks and data segments
    */
    public class VersionInfo
    {
        /**
        * Error correction codewords per block, for the levels L, M, Q, H
        * and the versions 1 to 40
        */
        private static int[][] ecCodewordsPerBlock = new int[][] {
            new int[] { 7, 10, 15, 20, 26, 18, 20, 24, 30, 18, 20, 24, 26, 30, 22, 24, 28, 30, 28, 28, 28, 28, 30, 30, 26, 28, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 },
            new int[] { 10, 16, 26, 18, 24, 16, 18, 22, 22, 26, 30, 22, 22, 24, 24, 28, 28, 26, 26, 26, 26, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28 },
            new int[] { 13, 22, 18, 26, 18, 24, 18, 22, 20, 24, 28, 26, 24, 20, 30, 24, 28, 28, 26, 30, 28, 30, 30, 30, 30, 28, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 },
            new int[] { 17, 28, 22, 16, 22, 28, 26, 26, 24, 28, 24, 28, 22, 24, 24, 30, 28, 28, 26, 28, 30, 24, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 }
        };

        /**
        * Number of error correction blocks, for the levels L, M, Q, H
        * and the versions 1 to 40
        */
        private static int[][] blockCounts = new int[][] {
            new int[] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 4, 4, 4, 4, 4, 6, 6, 6, 6, 7, 8, 8, 9, 9, 10, 12, 12, 12, 13, 14, 15, 16, 17, 18, 19, 19, 20, 21, 22, 24, 25 },
            new int[] { 1, 1, 1, 2, 2, 4, 4, 4, 5, 5, 5, 8, 9, 9, 10, 10, 11, 13, 14, 16, 17, 17, 18, 20, 21, 23, 25, 26, 28, 29, 31, 33, 35, 37, 38, 40, 43, 45, 47, 49 },
            new int[] { 1, 1, 2, 2, 4, 4, 6, 6, 8, 8, 8, 10, 12, 16, 12, 17, 16, 18, 21, 20, 23, 23, 25, 27, 29, 34, 34, 35, 38, 40, 43, 45, 48, 51, 53, 56, 59, 62, 65, 68 },
            new int[] { 1, 1, 2, 4, 4, 4, 5, 6, 8, 8, 11, 11, 16, 16, 18, 16, 19, 21, 25, 25, 25, 34, 30, 32, 35, 37, 40, 42, 45, 48, 51, 54, 57, 60, 63, 66, 70, 74, 77, 81 }
        };

        /**
        * Error correction level (0 L, 1 M, 2 Q, 3 H) of the two level bits
        * of the format information
        */
        private static int[] levelOfFormatBits = new int[] { 1, 0, 3, 2 };

        /// <summary>
        /// Sampled grid indexed [x][y] (column, then row); set by Decode before any other step
        /// reads it.
        /// </summary>
        private int[][] modules = null;

        /// <summary>
        /// Same [x][y] indexing as modules; true where a module belongs to a pattern or reserved
        /// area and must be skipped when reading codewords.
        /// </summary>
        private bool[][] functionModules = null;

        private int dimension = 0;

        /// <summary>
        /// Derived in Decode from the side length and used to index the per-version tables at
        /// version - 1.
        /// </summary>
        private int version = 0;

        /// <summary>
        /// Corrected data codewords, without error correction codewords, read bit by bit by
        /// ReadBits.
        /// </summary>
        private int[] data = null;

        /// <summary>
        /// Next bit to read in data, counted from the most significant bit of data[0];
        /// DecodeSegments resets it to 0.
        /// </summary>
        private int bitPosition = 0;

        /**
        * Alphanumeric characters by their value
        */
        private Hashtable alphanumeric = new Hashtable();

        /// <summary>
        /// Fills the alphanumeric table with 45 entries, one per AddCharacter call, matching the
        /// key range 0 to 44 that pair / 45 and pair % 45 produce in DecodeSegments.
        /// </summary>
        public VersionInfo()
        {
            AddCharacter(StringTable.GetString33(), StringTable.GetString33()); AddCharacter(StringTable.GetString34(), StringTable.GetString34());
            AddCharacter(StringTable.GetString38(), StringTable.GetString38()); AddCharacter(StringTable.GetString40(), StringTable.GetString39());
            AddCharacter(StringTable.GetString42(), StringTable.GetString41()); AddCharacter(StringTable.GetString44(), StringTable.GetString43());
            AddCharacter(StringTable.GetString46(), StringTable.GetString45()); AddCharacter(StringTable.GetString48(), StringTable.GetString47());
            AddCharacter(StringTable.GetString50(), StringTable.GetString49()); AddCharacter(StringTable.GetString51(), StringTable.GetString51());
            AddCharacter(StringTable.GetString53(), StringTable.GetString52()); AddCharacter(StringTable.GetString55(), StringTable.GetString54());
            AddCharacter(StringTable.GetString57(), StringTable.GetString56()); AddCharacter(StringTable.GetString59(), StringTable.GetString58());
            AddCharacter(StringTable.GetString61(), StringTable.GetString60()); AddCharacter(StringTable.GetString63(), StringTable.GetString62());
            AddCharacter(StringTable.GetString64(), StringTable.GetString64()); AddCharacter(StringTable.GetString65(), StringTable.GetString65());
            AddCharacter(StringTable.GetString67(), StringTable.GetString66()); AddCharacter(StringTable.GetString69(), StringTable.GetString68());
            AddCharacter(StringTable.GetString71(), StringTable.GetString70()); AddCharacter(StringTable.GetString73(), StringTable.GetString72());
            AddCharacter(StringTable.GetString75(), StringTable.GetString74()); AddCharacter(StringTable.GetString77(), StringTable.GetString76());
            AddCharacter(StringTable.GetString78(), StringTable.GetString78()); AddCharacter(StringTable.GetString79(), StringTable.GetString79());
            AddCharacter(StringTable.GetString81(), StringTable.GetString80()); AddCharacter(StringTable.GetString83(), StringTable.GetString82());
            AddCharacter(StringTable.GetString85(), StringTable.GetString84()); AddCharacter(StringTable.GetString87(), StringTable.GetString86());
            AddCharacter(StringTable.GetString89(), StringTable.GetString88()); AddCharacter(StringTable.GetString90(), StringTable.GetString90());
            AddCharacter(StringTable.GetString92(), StringTable.GetString91()); AddCharacter(StringTable.GetString94(), StringTable.GetString93());
            AddCharacter(StringTable.GetString96(), StringTable.GetString95()); AddCharacter(StringTable.GetString98(), StringTable.GetString97());
            AddCharacter(StringTable.GetString100(), StringTable.GetString99()); AddCharacter(StringTable.GetString102(), StringTable.GetString101());
            AddCharacter(StringTable.GetString103(), StringTable.GetString103()); AddCharacter(StringTable.GetString105(), StringTable.GetString104());
            AddCharacter(StringTable.GetString107(), StringTable.GetString106()); AddCharacter(StringTable.GetString109(), StringTable.GetString108());
            AddCharacter(StringTable.GetString111(), StringTable.GetString110()); AddCharacter(StringTable.GetString113(), StringTable.GetString112());
            AddCharacter(StringTable.GetString115(), StringTable.GetString114());
        }

        /// <summary>
        /// The first string must parse as an integer or int.Parse throws; only the first character
        /// of the second string is stored, and a repeated key overwrites the earlier entry.
        /// </summary>
        private void AddCharacter(string value, string character)
        {
            alphanumeric[int.Parse(value)] = (int)character[0];
        }

        /**
        * Number of modules on each side of a QR code of the given version
        */
        public int GetDimension(int version)
        {
            // Each version adds 4 modules per side: version 1 gives 21 and version 40 gives 177.
            return 17 + 4 * version;
        }

        /**
        * Decodes the module grid modules[x][y] (x = column, y = row, 1 = dark);
        * throws when the symbol can't be read
        */
        public QRCodeData Decode(int[][] modules)
        {
            this.modules = modules;
            // GetLength(0) of a jagged array is the number of columns, so the grid is taken to be
            // square.
            this.dimension = modules.GetLength(0);
            // Inverse of GetDimension: 21 gives 1, 25 gives 2; a side length that isn't 17 + 4n
            // still yields the truncated quotient.
            this.version = (dimension - 17) / 4;

            // Must run before MarkFunctionModules and ReadCodewords, because the mask they need is
            // in the low three bits of this index.
            int format = this.ReadFormat();
            // The two level bits are the index divided by 8, mapped to the 0 L to 3 H order the
            // tables use; for index 13 this is 13 / 8 = 1, giving level 0 (L) and mask 13 % 8 = 5.
            int level = levelOfFormatBits[format / 8];

            this.MarkFunctionModules();
            // functionModules must already be filled here, or ReadCodewords would read reserved
            // modules as data.
            this.data = this.CorrectBlocks(this.ReadCodewords(format % 8), level);

            QRCodeData result = new QRCodeData();
            // The value is one int per decoded character or byte, not a string.
            result.setValue(this.DecodeSegments());
            result.setEcLevel(level);
            result.setDecodingSuccessfull(true);
            return result;
        }

        /**
        * Reads both copies of the 15 format bits and returns the index of the
        * nearest format string: level bits * 8 + mask
        */
        private int ReadFormat()
        {
            // Index order matters: ReadFormat returns the position in this array, and Decode
            // splits it into level bits and mask.
            string[] formats = new string[] {
                StringTable.GetString0(), StringTable.GetString1(), StringTable.GetString2(), StringTable.GetString3(),
                StringTable.GetString4(), StringTable.GetString5(), StringTable.GetString6(), StringTable.GetString7(),
                StringTable.GetString8(), StringTable.GetString9(), StringTable.GetString10(), StringTable.GetString11(),
                StringTable.GetString12(), StringTable.GetString13(), StringTable.GetString14(), StringTable.GetString15(),
                StringTable.GetString16(), StringTable.GetString17(), StringTable.GetString18(), StringTable.GetString19(),
                StringTable.GetString20(), StringTable.GetString21(), StringTable.GetString22(), StringTable.GetString23(),
                StringTable.GetString24(), StringTable.GetString25(), StringTable.GetString26(), StringTable.GetString27(),
                StringTable.GetString28(), StringTable.GetString29(), StringTable.GetString30(), StringTable.GetString31()
            };

            string first = StringTable.GetString32();
            string second = StringTable.GetString32();
            // First copy, next to the top-left finder: row 8 across columns 0 to 8, then column 8
            // up rows 7 to 0, skipping the timing line at 6 in both runs, giving 8 + 7 = 15
            // characters.
            for (int index = 0; index <= 8; index++)
            {
                if (index != 6) first += this.ModuleText(index, 8);
            }
            for (int index = 7; index >= 0; index--)
            {
                if (index != 6) first += this.ModuleText(8, index);
            }
            // Second copy, split between the other two finders: column 8 from the bottom row up 7
            // modules, then row 8 across the last 8 columns, again 15 characters.
            for (int index = dimension - 1; index >= dimension - 7; index--)
            {
                second += this.ModuleText(8, index);
            }
            for (int index = dimension - 8; index < dimension; index++)
            {
                second += this.ModuleText(index, 8);
            }

            int best = 0;
            // Larger than any possible difference count, so the first candidate always becomes the
            // initial best.
            int bestDistance = 99;
            for (int index = 0; index < formats.GetLength(0); index++)
            {
                // Each candidate is scored against the better of the two copies, so one damaged
                // copy doesn't matter; with strict < a tie keeps the earlier index.
                int distance = Math.Min(this.CountDifferences(formats[index], first), this.CountDifferences(formats[index], second));
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = index;
                }
            }
            return best;
        }

        private string ModuleText(int x, int y)
        {
            // Any value other than 1 counts as light.
            return modules[x][y] == 1 ? StringTable.GetString34() : StringTable.GetString33();
        }

        private int CountDifferences(string expected, string read)
        {
            int count = 0;
            // Walks the length of the candidate string, so a candidate must not be longer than the
            // 15 characters read.
            for (int index = 0; index < expected.Length; index++)
            {
                if (expected[index] != read[index]) count++;
            }
            return count;
        }

        /**
        * Marks the finder patterns with their separators and the format areas,
        * the timing patterns, the alignment patterns and the version areas
        */
        private void MarkFunctionModules()
        {
            functionModules = new bool[dimension][];
            for (int x = 0; x < dimension; x++)
            {
                functionModules[x] = new bool[dimension];
            }

            // Top-left finder with its separator plus row 8 and column 8 of the format area, 9 by
            // 9 modules.
            this.MarkArea(0, 0, 9, 9);
            // Top-right finder and separator, 8 columns wide and 9 rows tall so that row 8 of the
            // format area is included.
            this.MarkArea(dimension - 8, 0, 8, 9);
            // Bottom-left finder and separator, 9 columns wide so that column 8 of the format area
            // is included.
            this.MarkArea(0, dimension - 8, 9, 8);
            // Timing column at x = 6 and, on the next line, timing row at y = 6, both across the
            // full grid.
            this.MarkArea(6, 0, 1, dimension);
            this.MarkArea(0, 6, dimension, 1);

            int[] positions = this.GetAlignmentPositions();
            int last = positions.GetLength(0) - 1;
            for (int row = 0; row <= last; row++)
            {
                for (int column = 0; column <= last; column++)
                {
                    // The three corner positions would overlap the finder patterns, so no
                    // alignment pattern is marked there; for version 2 the positions are 6 and 18
                    // and only the centre (18, 18) is marked.
                    if (!((row == 0 && column == 0) || (row == 0 && column == last) || (row == last && column == 0)))
                    {
                        // Positions are centres, so the 5 by 5 area starts two modules before
                        // each.
                        this.MarkArea(positions[column] - 2, positions[row] - 2, 5, 5);
                    }
                }
            }

            // Versions 7 and up carry two 6 by 3 version information areas beside the top-right
            // and bottom-left finders.
            if (version >= 7)
            {
                this.MarkArea(dimension - 11, 0, 3, 6);
                this.MarkArea(0, dimension - 11, 6, 3);
            }
        }

        private void MarkArea(int left, int top, int width, int height)
        {
            for (int x = left; x < left + width; x++)
            {
                for (int y = top; y < top + height; y++)
                {
                    functionModules[x][y] = true;
                }
            }
        }

        /**
        * Module coordinates of the alignment pattern centres of this version
        */
        private int[] GetAlignmentPositions()
        {
            // Version 1 has no alignment patterns, so the marking loop in MarkFunctionModules runs
            // zero times.
            if (version == 1) return new int[0];

            // One more position for each step of 7 versions: versions 2 to 6 have 2, 7 to 13 have
            // 3.
            int count = version / 7 + 2;
            // Spacing rounded down to an even number; version 7 gives (28 + 6 + 1) / 4 * 2 = 16,
            // and version 32 uses a fixed 26 instead.
            int step = (version == 32) ? 26 : (version * 4 + count * 2 + 1) / (count * 2 - 2) * 2;
            int[] positions = new int[count];
            positions[0] = 6;
            // Positions are laid out from the far edge inward, so only the gap between 6 and the
            // second position can differ; version 7 on 45 modules gives 38, 22 and 6.
            for (int index = count - 1, position = dimension - 7; index >= 1; index--, position -= step)
            {
                positions[index] = position;
            }
            return positions;
        }

        /**
        * Returns true where the mask pattern inverts the module
        */
        private bool IsMasked(int mask, int row, int column)
        {
            // The caller passes the row as y and the column as x.
            switch (mask)
            {
                case 0: return (row + column) % 2 == 0;
                case 1: return row % 2 == 0;
                case 2: return column % 3 == 0;
                case 3: return (row + column) % 3 == 0;
                case 4: return (row / 2 + column / 3) % 2 == 0;
                case 5: return (row * column) % 2 + (row * column) % 3 == 0;
                case 6: return ((row * column) % 2 + (row * column) % 3) % 2 == 0;
                // Mask 7 and any value above it fall through to this pattern.
                default: return ((row + column) % 2 + (row * column) % 3) % 2 == 0;
            }
        }

        /**
        * Reads the codewords in the two-column zigzag from the bottom right
        * corner, skipping the function modules and undoing the mask
        */
        private int[] ReadCodewords(int mask)
        {
            // Upper bound of one codeword per 8 modules; only the filled part is copied out at the
            // end.
            int[] codewords = new int[dimension * dimension / 8];
            int count = 0;
            int bits = 0;
            int current = 0;
            bool upward = true;

            // Data runs in two-column strips from the right edge; the side length is odd, so right
            // starts even and stays even.
            for (int right = dimension - 1; right > 0; right -= 2)
            {
                // Column 6 is the timing line, so the strip shifts left by one and the last strips
                // are columns 5-4, 3-2 and 1-0.
                if (right == 6) right--;
                for (int step = 0; step < dimension; step++)
                {
                    // Strips alternate direction, beginning bottom to top at the right edge.
                    int y = upward ? dimension - 1 - step : step;
                    // In each row the right column of the strip is read before the left one.
                    for (int x = right; x > right - 2; x--)
                    {
                        if (!functionModules[x][y])
                        {
                            // Bits are shifted in most significant first, and a set mask bit
                            // inverts the sampled module.
                            current = (current << 1) | (modules[x][y] ^ (this.IsMasked(mask, y, x) ? 1 : 0));
                            bits++;
                            // Only whole bytes are stored, so leftover bits after the last full
                            // codeword are dropped.
                            if (bits == 8)
                            {
                                codewords[count++] = current;
                                bits = 0;
                                current = 0;
                            }
                        }
                    }
                }
                upward = !upward;
            }

            int[] result = new int[count];
            ArrayCopier.CopyArray(codewords, 0, result, 0, count);
            return result;
        }

        /**
        * Splits the codewords into their interleaved blocks, corrects each
        * block with Reed-Solomon and returns the data codewords in order
        */
        private int[] CorrectBlocks(int[] codewords, int level)
        {
            // Tables are indexed by version - 1, so version must be 1 to 40 or this throws.
            int blockCount = blockCounts[level][version - 1];
            int ecCount = ecCodewordsPerBlock[level][version - 1];
            // Blocks with one fewer data codeword come first; version 5 Q has 134 codewords in 4
            // blocks, so 134 % 4 = 2 gives 2 short blocks.
            int shortBlocks = blockCount - codewords.GetLength(0) % blockCount;
            // Continuing that example, 134 / 4 - 18 = 15 data codewords in each short block and 16
            // in each long block: 2 * 15 + 2 * 16 + 4 * 18 = 134.
            int shortData = codewords.GetLength(0) / blockCount - ecCount;

            int[][] blocks = new int[blockCount][];
            int[] dataCounts = new int[blockCount];
            for (int block = 0; block < blockCount; block++)
            {
                dataCounts[block] = shortData + (block < shortBlocks ? 0 : 1);
                blocks[block] = new int[dataCounts[block] + ecCount];
            }

            int index = 0;
            // Data codewords are interleaved by position across blocks; the loop runs through
            // shortData inclusive so that the extra codeword of each long block is read last.
            for (int position = 0; position <= shortData; position++)
            {
                for (int block = 0; block < blockCount; block++)
                {
                    if (position < dataCounts[block]) blocks[block][position] = codewords[index++];
                }
            }
            // Error correction codewords follow the data of all blocks, interleaved the same way;
            // every block has the same count.
            for (int position = 0; position < ecCount; position++)
            {
                for (int block = 0; block < blockCount; block++)
                {
                    blocks[block][dataCounts[block] + position] = codewords[index++];
                }
            }

            ObjectList result = new ObjectList();
            for (int block = 0; block < blockCount; block++)
            {
                int length = blocks[block].GetLength(0);
                // A new decoder per block, sized for the full 255 symbols with ecCount check
                // symbols for this level and version.
                ReedSolomon decoder = new ReedSolomon(8, new int[] { 1, 0, 1, 1, 1, 0, 0, 0, 1 }, 255 - ecCount, ecCount);
                // The block is shortened: it is placed reversed, its last codeword at index 0, and
                // the unused upper symbols stay zero.
                int[] received = new int[255];
                for (int position = 0; position < length; position++)
                {
                    received[position] = blocks[block][length - 1 - position];
                }

                received = decoder.Decode(received);

                // Corrected symbols beyond the block's own length must still be zero, otherwise
                // the correction is rejected and decoding throws.
                for (int position = length; position < 255; position++)
                {
                    if (received[position] != 0) throw new Exception(StringTable.GetString116());
                }
                // Reading back from length - 1 undoes the reversal, so data codewords are appended
                // in their original order and block by block.
                for (int position = 0; position < dataCounts[block]; position++)
                {
                    result.Append(received[length - 1 - position]);
                }
            }

            return this.ToIntArray(result);
        }

        private int ReadBits(int count)
        {
            int value = 0;
            for (int index = 0; index < count; index++)
            {
                // Takes bit 7 - bitPosition % 8 of the current byte; for bitPosition 10 that is
                // byte 1, shifted right by 5.
                value = (value << 1) | ((data[bitPosition / 8] >> (7 - bitPosition % 8)) & 1);
                bitPosition++;
            }
            return value;
        }

        /**
        * Decodes the numeric, alphanumeric, 8-bit byte and ECI segments of the
        * data codewords into one value per character or byte
        */
        private int[] DecodeSegments()
        {
            ObjectList values = new ObjectList();
            // Character count field widths depend on the version range: 1 to 9, 10 to 26 and 27 to
            // 40.
            int sizeClass = version <= 9 ? 0 : (version <= 26 ? 1 : 2);
            bool eciRead = false;
            bitPosition = 0;

            // Fewer than 4 bits left cannot hold a mode, so the stream may also end without a
            // terminator.
            while (data.GetLength(0) * 8 - bitPosition >= 4)
            {
                int mode = this.ReadBits(4);
                // Mode 0 is the terminator; the padding after it is not read.
                if (mode == 0) break;

                if (mode == 1)
                {
                    // Numeric mode: each group of 3 digits takes 10 bits.
                    int count = this.ReadBits(new int[] { 10, 12, 14 }[sizeClass]);
                    for (; count >= 3; count -= 3)
                    {
                        this.AppendDigits(values, this.ReadBits(10), 3);
                    }
                    // A remainder of 1 digit takes 4 bits and 2 digits take 7, which is count * 3
                    // + 1.
                    if (count > 0) this.AppendDigits(values, this.ReadBits(count * 3 + 1), count);
                }
                else if (mode == 2)
                {
                    // Alphanumeric mode: each pair of characters is coded as first * 45 + second
                    // in 11 bits.
                    int count = this.ReadBits(new int[] { 9, 11, 13 }[sizeClass]);
                    for (; count >= 2; count -= 2)
                    {
                        int pair = this.ReadBits(11);
                        // For pair 1000 this gives keys 1000 / 45 = 22 and 1000 % 45 = 10.
                        values.Append(alphanumeric[pair / 45]);
                        values.Append(alphanumeric[pair % 45]);
                    }
                    // An odd last character takes 6 bits.
                    if (count > 0) values.Append(alphanumeric[this.ReadBits(6)]);
                }
                else if (mode == 4)
                {
                    // 8-bit byte mode: each byte is appended as its raw value without going
                    // through the alphanumeric table.
                    int count = this.ReadBits(new int[] { 8, 16, 16 }[sizeClass]);
                    for (int index = 0; index < count; index++)
                    {
                        values.Append(this.ReadBits(8));
                    }
                }
                else if (mode == 7)
                {
                    // Only one ECI segment per symbol is accepted; a second one throws.
                    if (eciRead) throw new Exception(StringTable.GetString35());
                    eciRead = true;

                    int first = this.ReadBits(8);
                    // The ECI number's length follows from its leading bits: 0 means one byte, 10
                    // two and 110 three. The value is read and dropped, and any other prefix
                    // throws.
                    if ((first & 0xC0) == 0x80) this.ReadBits(8);
                    else if ((first & 0xE0) == 0xC0) this.ReadBits(16);
                    else if ((first & 0x80) != 0) throw new Exception(StringTable.GetString37());
                }
                else
                {
                    // Any mode other than 0, 1, 2, 4 and 7 stops decoding with that mode number in
                    // the message.
                    throw new Exception(StringTable.GetString36() + mode);
                }
            }

            return this.ToIntArray(values);
        }

        private int[] ToIntArray(ObjectList values)
        {
            int[] result = new int[values.GetCount()];
            for (int index = 0; index < result.GetLength(0); index++)
            {
                // Every stored item is unboxed as int, which covers raw bytes and the character
                // codes from the alphanumeric table.
                result[index] = (int)values.GetAt(index);
            }
            return result;
        }

        private void AppendDigits(ObjectList values, int number, int count)
        {
            // Starts at the highest decimal place, so leading zeros are kept: number 57 with count
            // 3 yields the digits 0, 5 and 7.
            for (int divisor = (int)Math.Pow(10, count - 1); divisor > 0; divisor /= 10)
            {
                // Digits go through the same alphanumeric table, so numeric output relies on its
                // keys 0 to 9.
                values.Append(alphanumeric[number / divisor % 10]);
            }
        }
    }
}

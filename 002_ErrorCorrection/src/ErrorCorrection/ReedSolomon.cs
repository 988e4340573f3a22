/*
 * Encodes and decodes Reed-Solomon codewords over GF(2^FieldDegree), with each symbol held as an
 * int. The constructor builds the exponent and logarithm tables before the generator, because
 * BuildGenerator turns the selected fixed coefficient table into logarithms through LogTable.
 * Encode feeds data through the shift register held in Remainder and returns parity followed by
 * data. Decode computes syndromes, finds an error locator by an iterative Berlekamp-Massey loop,
 * tries every field element for roots, corrects the error values and writes the result back into
 * the caller's array. Most arithmetic adds logarithms modulo CodeLength instead of multiplying,
 * and -1 stands for the zero element.
 */
using System;
using TextResources;

namespace ErrorCorrection
{
	public class ReedSolomon
	{
		/// <summary>
		/// ExpTable[i] is the bit pattern of the i-th power of the primitive element, and LogTable
		/// is its inverse; LogTable[0] is -1 because zero has no logarithm.
		/// </summary>
		public int[] ExpTable;
		public int[] LogTable;
		/// <summary>
		/// Generator coefficients in log form, lowest degree first, with -1 for a zero coefficient;
		/// Remainder is the parity register that Encode clears and refills on each call.
		/// </summary>
		public int[] GeneratorLog;
		public int[] Remainder;
		/// <summary>
		/// These defaults are overwritten by the only constructor.
		/// </summary>
		public int FieldDegree = 4;
		public int CodeLength = 0;
		public int ParityCount = 6;
		public int DataCount = 0;
		/// <summary>
		/// Coefficients of the field polynomial, with index i holding the coefficient of x^i;
		/// BuildTables reads only indices 0 to FieldDegree - 1.
		/// </summary>
		private int[] primitivePolynomial = {1, 1, 0, 0, 1};

		public ReedSolomon(int degree, int[] primitive, int dataCount, int parityCount)
		{
			this.FieldDegree = degree;
			// Number of nonzero field elements, e.g. degree 8 gives 255; it is also the codeword
			// length and the modulus for exponent sums.
			this.CodeLength = (int)Math.Pow(2, degree) - 1;
			this.ParityCount = parityCount;
			this.DataCount = dataCount;
			this.primitivePolynomial = primitive;
			// Sized 2^FieldDegree so that any FieldDegree-bit symbol, including 0, can index
			// LogTable.
			this.ExpTable = new int[this.CodeLength + 1];
			this.LogTable = new int[this.CodeLength + 1];
			this.GeneratorLog = new int[parityCount + 1];
			this.Remainder = new int[parityCount];
			// Order matters: BuildGenerator converts its coefficients through LogTable, which must
			// already be filled.
			this.BuildTables();
			this.BuildGenerator(parityCount);
		}

		private void BuildTables()
		{
			int i = 0;
			int mask = 1;
			// ExpTable[FieldDegree] collects the reduced form of x^FieldDegree, the XOR of the low
			// bits whose polynomial coefficient is nonzero.
			this.ExpTable[this.FieldDegree] = 0;

			// The first FieldDegree powers are single bits; with the default degree 4 and
			// {1,1,0,0,1}, bits 1 and 2 are collected, so ExpTable[4] = 3.
			for (i = 0; i < this.FieldDegree; i++)
			{
				this.ExpTable[i] = mask;
				this.LogTable[this.ExpTable[i]] = i;

				if (this.primitivePolynomial[i] != 0)
				{
					this.ExpTable[this.FieldDegree] = this.ExpTable[this.FieldDegree] ^ mask;
				}

				mask = mask << 1;
			}

			this.LogTable[this.ExpTable[this.FieldDegree]] = this.FieldDegree;

			// mask now marks the top bit of a symbol (8 for degree 4), which signals that the next
			// left shift would leave the field.
			mask = mask >> 1;

			for (i = this.FieldDegree + 1; i < this.CodeLength; i++)
			{
				// Multiplying by the primitive element is a left shift; when the top bit is set it
				// is dropped and ExpTable[FieldDegree] is XORed in. For degree 4: 3, 6, 12, then 3
				// ^ ((12 ^ 8) << 1) = 11.
				if (this.ExpTable[i - 1] >= mask)
				{
					this.ExpTable[i] = this.ExpTable[this.FieldDegree] ^ ((this.ExpTable[i - 1] ^ mask) << 1);
				}
				else
				{
					this.ExpTable[i] = this.ExpTable[i - 1] << 1;
				}

				this.LogTable[this.ExpTable[i]] = i;
			}

			// The log-domain code below tests for -1 to skip zero terms.
			this.LogTable[0] = -1;
		}

		/// <summary>
		/// Returns the fixed coefficient table whose name matches parityCount; at most one test can
		/// match, and a count with no table, such as 8, falls back to Generator68.
		/// </summary>
		private int[] SelectGenerator(int parityCount)
		{
			int[] result = Generator68;

			if (parityCount == 5)
			{
				result = Generator5;
			}

			if (parityCount == 6)
			{
				result = Generator6;
			}

			if (parityCount == 7)
			{
				result = Generator7;
			}

			if (parityCount == 10)
			{
				result = Generator10;
			}

			if (parityCount == 13)
			{
				result = Generator13;
			}

			if (parityCount == 15)
			{
				result = Generator15;
			}

			if (parityCount == 16)
			{
				result = Generator16;
			}

			if (parityCount == 17)
			{
				result = Generator17;
			}

			if (parityCount == 18)
			{
				result = Generator18;
			}

			if (parityCount == 20)
			{
				result = Generator20;
			}

			if (parityCount == 22)
			{
				result = Generator22;
			}

			if (parityCount == 24)
			{
				result = Generator24;
			}

			if (parityCount == 26)
			{
				result = Generator26;
			}

			if (parityCount == 28)
			{
				result = Generator28;
			}

			if (parityCount == 30)
			{
				result = Generator30;
			}

			if (parityCount == 32)
			{
				result = Generator32;
			}

			if (parityCount == 34)
			{
				result = Generator34;
			}

			if (parityCount == 36)
			{
				result = Generator36;
			}

			if (parityCount == 40)
			{
				result = Generator40;
			}

			if (parityCount == 42)
			{
				result = Generator42;
			}

			if (parityCount == 44)
			{
				result = Generator44;
			}

			if (parityCount == 46)
			{
				result = Generator46;
			}

			if (parityCount == 48)
			{
				result = Generator48;
			}

			if (parityCount == 50)
			{
				result = Generator50;
			}

			if (parityCount == 52)
			{
				result = Generator52;
			}

			if (parityCount == 54)
			{
				result = Generator54;
			}

			if (parityCount == 56)
			{
				result = Generator56;
			}

			if (parityCount == 58)
			{
				result = Generator58;
			}

			if (parityCount == 60)
			{
				result = Generator60;
			}

			if (parityCount == 62)
			{
				result = Generator62;
			}

			if (parityCount == 64)
			{
				result = Generator64;
			}

			if (parityCount == 66)
			{
				result = Generator66;
			}

			if (parityCount == 68)
			{
				result = Generator68;
			}

			return result;
		}

		private void BuildGenerator(int parityCount)
		{
			int[] coefficients = this.SelectGenerator(parityCount);
			int i = 0;
			// One slot more than the table, which is stored reversed: for a table of ParityCount
			// values, coefficients[0] lands at index ParityCount - 1 and the last value at index
			// 0.
			this.GeneratorLog = new int[coefficients.GetLength(0) + 1];
			this.GeneratorLog[this.GeneratorLog.GetLength(0) - 1] = 0;

			for (i = 0; i < coefficients.GetLength(0); i++)
			{
				this.GeneratorLog[this.GeneratorLog.GetLength(0) - 2 - i] = coefficients[i];
			}

			// Converts coefficients to log form so that Encode can multiply by adding exponents; a
			// zero coefficient becomes -1.
			for (i = 0; i <= this.ParityCount; i++)
			{
				this.GeneratorLog[i] = this.LogTable[this.GeneratorLog[i]];
			}
		}

		/// <summary>
		/// Systematic encoding: data needs at least DataCount symbols, each below 2^FieldDegree.
		/// The result has CodeLength entries, with parity at 0 to ParityCount - 1, data after it,
		/// and zeros in any positions left over.
		/// </summary>
		public int[] Encode(int[] data)
		{
			int i = 0;
			int j = 0;
			int feedback = 0;

			// Remainder is instance state, so it must be cleared before each codeword.
			for (i = 0; i < this.ParityCount; i++)
			{
				this.Remainder[i] = 0;
			}

			// Symbols are fed from the highest index down, so data[DataCount - 1] acts as the
			// highest-degree coefficient.
			for (i = this.DataCount - 1; i >= 0; i--)
			{
				// The feedback is the incoming symbol XOR the register's top stage, in log form;
				// -1 means zero, and then the register only shifts.
				feedback = this.LogTable[data[i] ^ this.Remainder[this.ParityCount - 1]];

				if (feedback != -1)
				{
					for (j = this.ParityCount - 1; j > 0; j--)
					{
						if (this.GeneratorLog[j] != -1)
						{
							// Each stage takes the previous stage plus the generator coefficient
							// times the feedback; adding logs modulo CodeLength multiplies, e.g.
							// exponents 200 and 100 give 300 % 255 = 45.
							this.Remainder[j] = this.Remainder[j - 1] ^ this.ExpTable[(this.GeneratorLog[j] + feedback) % this.CodeLength];
						}
						else
						{
							this.Remainder[j] = this.Remainder[j - 1];
						}
					}

					this.Remainder[0] = this.ExpTable[(this.GeneratorLog[0] + feedback) % this.CodeLength];
				}
				else
				{
					for (j = this.ParityCount - 1; j > 0; j--)
					{
						this.Remainder[j] = this.Remainder[j - 1];
					}

					this.Remainder[0] = 0;
				}
			}

			int[] result = new int[this.CodeLength];

			for (i = 0; i < this.ParityCount; i++)
			{
				result[i] = this.Remainder[i];
			}

			for (i = 0; i < this.DataCount; i++)
			{
				result[i + this.ParityCount] = data[i];
			}

			return result;
		}

		public int[] Decode(int[] received)
		{
			int i, j, step, k;
			// Row u of lambda holds the error locator after step u; these per-step arrays have
			// CodeLength - DataCount + 2 entries so that index step + 1 stays in range at the last
			// step.
			int[][] lambda = AngleMath.CreateJaggedArray(this.CodeLength - this.DataCount + 2, this.CodeLength - this.DataCount);
			int[] discrepancy = new int[this.CodeLength - this.DataCount + 2];
			int[] lambdaDegree = new int[this.CodeLength - this.DataCount + 2];
			int[] stepDiff = new int[this.CodeLength - this.DataCount + 2];
			int[] syndromes = new int[this.CodeLength - this.DataCount + 1];
			int rootCount = 0;
			int hasErrors = 0;
			// The locator is accepted only at degree floor(ParityCount / 2) or less, and its
			// constant term stays 1, so it has at most that many roots and ceil(ParityCount / 2)
			// slots suffice.
			int[] roots = new int[(int)Math.Ceiling(this.ParityCount / 2.0)];
			int[] errorPositions = new int[(int)Math.Ceiling(this.ParityCount / 2.0)];
			int[] omega = new int[(int)Math.Ceiling(this.ParityCount / 2.0) + 1];
			int[] errorValues = new int[this.CodeLength];
			int[] registers = new int[(int)Math.Ceiling(this.ParityCount / 2.0) + 1];

			// Works in place: the caller's array is switched to log form here and converted back
			// before returning or throwing, so on failure it again holds the received symbols.
			for (i = 0; i < this.CodeLength; i++)
			{
				received[i] = this.LogTable[received[i]];
			}

			// One syndrome per check position, CodeLength - DataCount of them (255 - 249 = 6 in
			// SelfTest); syndrome i evaluates the word at the (i - 1)-th power of the primitive
			// element, and if all are zero the word is returned as it is.
			for (i = 1; i <= this.CodeLength - this.DataCount; i++)
			{
				syndromes[i] = 0;

				for (j = 0; j < this.CodeLength; j++)
				{
					if (received[j] != -1)
					{
						syndromes[i] = syndromes[i] ^ this.ExpTable[(received[j] + ((i - 1) * j)) % this.CodeLength];
					}
				}

				if (syndromes[i] != 0)
				{
					hasErrors = 1;
				}

				// Stored as a log, so -1 marks a zero syndrome.
				syndromes[i] = this.LogTable[syndromes[i]];
			}

			if (hasErrors != 0)
			{
				// lambda[0] is the constant 1 in log form (0, other terms -1), and lambda[1] is
				// the constant 1 in symbol form. Each row is turned to log form once the next row
				// is built from it, because later updates use earlier rows as exponents.
				discrepancy[0] = 0;
				discrepancy[1] = syndromes[1];
				lambda[0][0] = 0;
				lambda[1][0] = 1;

				for (i = 1; i < this.CodeLength - this.DataCount; i++)
				{
					lambda[0][i] = -1;
					lambda[1][i] = 0;
				}

				lambdaDegree[0] = 0;
				lambdaDegree[1] = 0;
				stepDiff[0] = -1;
				stepDiff[1] = 0;
				step = 0;

				do
				{
					step++;

					// A zero discrepancy carries the locator over to the next step unchanged.
					if (discrepancy[step] == -1)
					{
						lambdaDegree[step + 1] = lambdaDegree[step];

						for (i = 0; i <= lambdaDegree[step]; i++)
						{
							lambda[step + 1][i] = lambda[step][i];
							lambda[step][i] = this.LogTable[lambda[step][i]];
						}
					}
					else
					{
						// Choose an earlier step k with a nonzero discrepancy and the largest
						// stepDiff (step minus degree), starting from the most recent such step.
						k = step - 1;

						while (discrepancy[k] == -1 && k > 0)
						{
							k--;
						}

						if (k > 0)
						{
							j = k;

							do
							{
								j--;

								if (discrepancy[j] != -1 && (stepDiff[k] < stepDiff[j]))
								{
									k = j;
								}
							}
							while (j > 0);
						}

						// The new degree is the larger of the current degree and lambdaDegree[k] +
						// step - k.
						if (lambdaDegree[step] > (lambdaDegree[k] + step - k))
						{
							lambdaDegree[step + 1] = lambdaDegree[step];
						}
						else
						{
							lambdaDegree[step + 1] = lambdaDegree[k] + step - k;
						}

						for (i = 0; i < this.CodeLength - this.DataCount; i++)
						{
							lambda[step + 1][i] = 0;
						}

						for (i = 0; i <= lambdaDegree[k]; i++)
						{
							if (lambda[k][i] != -1)
							{
								// Adds (discrepancy[step] / discrepancy[k]) times x^(step - k)
								// times lambda[k]; adding CodeLength before subtracting keeps the
								// exponent non-negative.
								lambda[step + 1][i + step - k] = this.ExpTable[((discrepancy[step] + this.CodeLength - discrepancy[k]) + lambda[k][i]) % this.CodeLength];
							}
						}

						for (i = 0; i <= lambdaDegree[step]; i++)
						{
							lambda[step + 1][i] = lambda[step + 1][i] ^ lambda[step][i];
							lambda[step][i] = this.LogTable[lambda[step][i]];
						}
					}

					stepDiff[step + 1] = step - lambdaDegree[step + 1];

					// The next discrepancy is syndrome step + 1 plus the sum of syndrome step + 1
					// - i times locator coefficient i, stored as a log.
					if (step < (this.CodeLength - this.DataCount))
					{
						if (syndromes[step + 1] != -1)
						{
							discrepancy[step + 1] = this.ExpTable[syndromes[step + 1]];
						}
						else
						{
							discrepancy[step + 1] = 0;
						}

						for (i = 1; i <= lambdaDegree[step + 1]; i++)
						{
							if ((syndromes[step + 1 - i] != -1) && (lambda[step + 1][i] != 0))
							{
								discrepancy[step + 1] = discrepancy[step + 1] ^ this.ExpTable[(syndromes[step + 1 - i] + this.LogTable[lambda[step + 1][i]]) % this.CodeLength];
							}
						}

						discrepancy[step + 1] = this.LogTable[discrepancy[step + 1]];
					}
				}
				while ((step < (this.CodeLength - this.DataCount)) && (lambdaDegree[step + 1] <= Math.Floor(this.ParityCount / 2.0)));

				// The loop stops once every syndrome is used or the degree exceeds
				// floor(ParityCount / 2); after this increment, row step holds the final locator.
				step++;

				if (lambdaDegree[step] <= Math.Floor(this.ParityCount / 2.0))
				{
					for (i = 0; i <= lambdaDegree[step]; i++)
					{
						lambda[step][i] = this.LogTable[lambda[step][i]];
					}

					// Chien search: registers[j] holds locator coefficient j times the j-th power
					// of the trial point, in log form, and adding j each round moves to the next
					// power of the primitive element.
					for (i = 1; i <= lambdaDegree[step]; i++)
					{
						registers[i] = lambda[step][i];
					}

					rootCount = 0;

					for (i = 1; i <= this.CodeLength; i++)
					{
						k = 1;

						for (j = 1; j <= lambdaDegree[step]; j++)
						{
							if (registers[j] != -1)
							{
								registers[j] = ((registers[j] + j) % this.CodeLength);
								k = k ^ this.ExpTable[registers[j]];
							}
						}

						// k starts at 1 for the constant term, so k = 0 means a root at the i-th
						// power, which marks an error at position CodeLength - i; e.g. i = 250
						// with CodeLength 255 gives position 5.
						if (k == 0)
						{
							roots[rootCount] = i;
							errorPositions[rootCount] = this.CodeLength - i;
							rootCount++;
						}
					}

					// Correction goes ahead only when the number of distinct roots found equals
					// the locator's degree; otherwise the word is rejected below.
					if (rootCount == lambdaDegree[step])
					{
						// omega[i] starts from syndrome i (0 when that syndrome is zero), adds
						// syndrome j times locator coefficient i - j for each j < i, and is stored
						// as a log.
						for (i = 1; i <= lambdaDegree[step]; i++)
						{
							if ((syndromes[i] != -1) && (lambda[step][i] != -1))
							{
								omega[i] = this.ExpTable[syndromes[i]];
							}
							else if ((syndromes[i] != -1) && (lambda[step][i] == -1))
							{
								omega[i] = this.ExpTable[syndromes[i]];
							}
							else if ((syndromes[i] == -1) && (lambda[step][i] != -1))
							{
								omega[i] = 0;
							}
							else
							{
								omega[i] = 0;
							}

							for (j = 1; j < i; j++)
							{
								if ((syndromes[j] != -1) && (lambda[step][i - j] != -1))
								{
									omega[i] = omega[i] ^ this.ExpTable[(lambda[step][i - j] + syndromes[j]) % this.CodeLength];
								}
							}

							omega[i] = this.LogTable[omega[i]];
						}

						// Back to symbol form before the corrections are XORed in; a log of -1
						// becomes 0.
						for (i = 0; i < this.CodeLength; i++)
						{
							errorValues[i] = 0;

							if (received[i] != -1)
							{
								received[i] = this.ExpTable[received[i]];
							}
							else
							{
								received[i] = 0;
							}
						}

						// Error value = numerator / denominator: the numerator evaluates omega at
						// the root, and the denominator is the product, over the other errors, of
						// 1 plus the power for that error's position plus this root, formed by
						// summing logs.
						for (i = 0; i < lambdaDegree[step]; i++)
						{
							errorValues[errorPositions[i]] = 0;

							for (j = 1; j <= lambdaDegree[step]; j++)
							{
								if (omega[j] != -1)
								{
									errorValues[errorPositions[i]] = errorValues[errorPositions[i]] ^ this.ExpTable[(omega[j] + ((j - 1) * roots[i])) % this.CodeLength];
								}
							}

							if (errorValues[errorPositions[i]] != 0)
							{
								errorValues[errorPositions[i]] = this.LogTable[errorValues[errorPositions[i]]];
								k = 0;

								for (j = 0; j < lambdaDegree[step]; j++)
								{
									if (j != i)
									{
										k = k + this.LogTable[1 ^ this.ExpTable[(errorPositions[j] + roots[i]) % this.CodeLength]];
									}
								}

								// Reducing k keeps it in 0 to CodeLength - 1, so adding CodeLength
								// makes the difference non-negative before the final modulo.
								k = k % this.CodeLength;
								errorValues[errorPositions[i]] = this.ExpTable[(errorValues[errorPositions[i]] - k + this.CodeLength) % this.CodeLength];
								received[errorPositions[i]] = received[errorPositions[i]] ^ errorValues[errorPositions[i]];
							}
						}
					}
					else
					{
						// The symbols are restored so the caller gets the received values back,
						// then the failure is reported as an exception.
						for (i = 0; i < this.CodeLength; i++)
						{
							if (received[i] != -1)
							{
								received[i] = this.ExpTable[received[i]];
							}
							else
							{
								received[i] = 0;
							}
						}

						throw new System.Exception(StringTable.GetString116());
					}
				}
				else
				{
					// The locator degree is too high to correct, so the same restoration runs
					// before the exception.
					for (i = 0; i < this.CodeLength; i++)
					{
						if (received[i] != -1)
						{
							received[i] = this.ExpTable[received[i]];
						}
						else
						{
							received[i] = 0;
						}
					}

					throw new System.Exception(StringTable.GetString116());
				}
			}
			else
			{
				// No syndrome was nonzero, so only the conversion back to symbol form is needed.
				for (i = 0; i < this.CodeLength; i++)
				{
					if (received[i] != -1)
					{
						received[i] = this.ExpTable[received[i]];
					}
					else
					{
						received[i] = 0;
					}
				}
			}

			// Returns the same array that was passed in.
			return received;
		}

		public static void SelfTest(string[] args)
		{
			int i;
			// A GF(256) codec (degree 8, CodeLength 255) with 7 parity symbols encodes a
			// 248-symbol message, which together with the parity fills all 255 positions.
			int parity = 7;
			int[] message = new int[248];

			for (i = 0; i < message.GetLength(0); i++)
			{
				message[i] = 0;
			}

			message[0] = 236;
			message[1] = 80;
			message[2] = 70;
			message[3] = 246;
			message[4] = 54;
			message[5] = 36;
			message[6] = 21;
			message[7] = 5;
			message[8] = 18;
			message[9] = 6;
			message[10] = 50;
			message[11] = 151;
			message[12] = 6;
			message[13] = 50;
			message[14] = 151;
			message[15] = 134;
			message[16] = 70;
			message[17] = 5;
			message[18] = 65;
			ReedSolomon encoder = new ReedSolomon(8, new int[]{1, 0, 1, 1, 1, 0, 0, 0, 1}, message.GetLength(0), parity);
			int[] encoded = encoder.Encode(message);
			int run = 0;

			for (run = 0; run <= 255; run++)
			{
				// Generator6 is static and shared; BuildGenerator copies it at construction, so
				// this assignment affects only codecs built afterwards, such as the decoder below.
				Generator6 = new int[]{248, 1, 218, 32, 227, 38};
				int testParity = 6;
				// 256 - 6 - 1 = 249 data symbols, which leaves 6 check positions out of 255.
				int[] testMessage = new int[256 - testParity - 1];

				for (i = 0; i < testMessage.GetLength(0); i++)
				{
					testMessage[i] = 0;
				}

				testMessage[0] = 128;
				testMessage[1] = 172;
				testMessage[2] = 24;
				testMessage[3] = 48;
				ReedSolomon decoder = new ReedSolomon(8, new int[]{1, 0, 1, 1, 1, 0, 0, 0, 1}, testMessage.GetLength(0), testParity);
				int[] codeword = decoder.Encode(testMessage);

				// Decode throws when it cannot correct; catching here lets the remaining runs
				// continue.
				try
				{
					codeword = decoder.Decode(codeword);
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Fixed generator coefficient tables named by parity count (Generator5 holds five values),
		/// from which SelectGenerator picks one. BuildGenerator uses each value as an index into
		/// LogTable, so values must be below 2^FieldDegree; they reach 255, which fits degree 8.
		/// </summary>
		private static int[] Generator5 = {31, 198, 63, 147, 116};
		private static int[] Generator6 = {248, 1, 218, 32, 227, 38};
		private static int[] Generator7 = {127, 122, 154, 164, 11, 68, 117};
		private static int[] Generator10 = {216, 194, 159, 111, 199, 94, 95, 113, 157, 193};
		private static int[] Generator13 = {137, 73, 227, 17, 177, 17, 52, 13, 46, 43, 83, 132, 120};
		private static int[] Generator15 = {29, 196, 111, 163, 112, 74, 10, 105, 105, 139, 132, 151, 32, 134, 26};
		private static int[] Generator16 = {59, 13, 104, 189, 68, 209, 30, 8, 163, 65, 41, 229, 98, 50, 36, 59};
		private static int[] Generator17 = {119, 66, 83, 120, 119, 22, 197, 83, 249, 41, 143, 134, 85, 53, 125, 99, 79};
		private static int[] Generator18 = {239, 251, 183, 113, 149, 175, 199, 215, 240, 220, 73, 82, 173, 75, 32, 67, 217, 146};
		private static int[] Generator20 = {152, 185, 240, 5, 111, 99, 6, 220, 112, 150, 69, 36, 187, 22, 228, 198, 121, 121, 165, 174};
		private static int[] Generator22 = {89, 179, 131, 176, 182, 244, 19, 189, 69, 40, 28, 137, 29, 123, 67, 253, 86, 218, 230, 26, 145, 245};
		private static int[] Generator24 = {122, 118, 169, 70, 178, 237, 216, 102, 115, 150, 229, 73, 130, 72, 61, 43, 206, 1, 237, 247, 127, 217, 144, 117};
		private static int[] Generator26 = {246, 51, 183, 4, 136, 98, 199, 152, 77, 56, 206, 24, 145, 40, 209, 117, 233, 42, 135, 68, 70, 144, 146, 77, 43, 94};
		private static int[] Generator28 = {252, 9, 28, 13, 18, 251, 208, 150, 103, 174, 100, 41, 167, 12, 247, 56, 117, 119, 233, 127, 181, 100, 121, 147, 176, 74, 58, 197};
		private static int[] Generator30 = {212, 246, 77, 73, 195, 192, 75, 98, 5, 70, 103, 177, 22, 217, 138, 51, 181, 246, 72, 25, 18, 46, 228, 74, 216, 195, 11, 106, 130, 150};
		private static int[] Generator32 = {116, 64, 52, 174, 54, 126, 16, 194, 162, 33, 33, 157, 176, 197, 225, 12, 59, 55, 253, 228, 148, 47, 179, 185, 24, 138, 253, 20, 142, 55, 172, 88};
		private static int[] Generator34 = {206, 60, 154, 113, 6, 117, 208, 90, 26, 113, 31, 25, 177, 132, 99, 51, 105, 183, 122, 22, 43, 136, 93, 94, 62, 111, 196, 23, 126, 135, 67, 222, 23, 10};
		private static int[] Generator36 = {28, 196, 67, 76, 123, 192, 207, 251, 185, 73, 124, 1, 126, 73, 31, 27, 11, 104, 45, 161, 43, 74, 127, 89, 26, 219, 59, 137, 118, 200, 237, 216, 31, 243, 96, 59};
		private static int[] Generator40 = {210, 248, 240, 209, 173, 67, 133, 167, 133, 209, 131, 186, 99, 93, 235, 52, 40, 6, 220, 241, 72, 13, 215, 128, 255, 156, 49, 62, 254, 212, 35, 99, 51, 218, 101, 180, 247, 40, 156, 38};
		private static int[] Generator42 = {108, 136, 69, 244, 3, 45, 158, 245, 1, 8, 105, 176, 69, 65, 103, 107, 244, 29, 165, 52, 217, 41, 38, 92, 66, 78, 34, 9, 53, 34, 242, 14, 139, 142, 56, 197, 179, 191, 50, 237, 5, 217};
		private static int[] Generator44 = {174, 128, 111, 118, 188, 207, 47, 160, 252, 165, 225, 125, 65, 3, 101, 197, 58, 77, 19, 131, 2, 11, 238, 120, 84, 222, 18, 102, 199, 62, 153, 99, 20, 50, 155, 41, 221, 229, 74, 46, 31, 68, 202, 49};
		private static int[] Generator46 = {129, 113, 254, 129, 71, 18, 112, 124, 220, 134, 225, 32, 80, 31, 23, 238, 105, 76, 169, 195, 229, 178, 37, 2, 16, 217, 185, 88, 202, 13, 251, 29, 54, 233, 147, 241, 20, 3, 213, 18, 119, 112, 9, 90, 211, 38};
		private static int[] Generator48 = {61, 3, 200, 46, 178, 154, 185, 143, 216, 223, 53, 68, 44, 111, 171, 161, 159, 197, 124, 45, 69, 206, 169, 230, 98, 167, 104, 83, 226, 85, 59, 149, 163, 117, 131, 228, 132, 11, 65, 232, 113, 144, 107, 5, 99, 53, 78, 208};
		private static int[] Generator50 = {247, 51, 213, 209, 198, 58, 199, 159, 162, 134, 224, 25, 156, 8, 162, 206, 100, 176, 224, 36, 159, 135, 157, 230, 102, 162, 46, 230, 176, 239, 176, 15, 60, 181, 87, 157, 31, 190, 151, 47, 61, 62, 235, 255, 151, 215, 239, 247, 109, 167};
		private static int[] Generator52 = {248, 5, 177, 110, 5, 172, 216, 225, 130, 159, 177, 204, 151, 90, 149, 243, 170, 239, 234, 19, 210, 77, 74, 176, 224, 218, 142, 225, 174, 113, 210, 190, 151, 31, 17, 243, 235, 118, 234, 30, 177, 175, 53, 176, 28, 172, 34, 39, 22, 142, 248, 10};
		private static int[] Generator54 = {196, 6, 56, 127, 89, 69, 31, 117, 159, 190, 193, 5, 11, 149, 54, 36, 68, 105, 162, 43, 189, 145, 6, 226, 149, 130, 20, 233, 156, 142, 11, 255, 123, 240, 197, 3, 236, 119, 59, 208, 239, 253, 133, 56, 235, 29, 146, 210, 34, 192, 7, 30, 192, 228};
		private static int[] Generator56 = {52, 59, 104, 213, 198, 195, 129, 248, 4, 163, 27, 99, 37, 56, 112, 122, 64, 168, 142, 114, 169, 81, 215, 162, 205, 66, 204, 42, 98, 54, 219, 241, 174, 24, 116, 214, 22, 149, 34, 151, 73, 83, 217, 201, 99, 111, 12, 200, 131, 170, 57, 112, 166, 180, 111, 116};
		private static int[] Generator58 = {211, 248, 6, 131, 97, 12, 222, 104, 173, 98, 28, 55, 235, 160, 216, 176, 89, 168, 57, 139, 227, 21, 130, 27, 73, 54, 83, 214, 71, 42, 190, 145, 51, 201, 143, 96, 236, 44, 249, 64, 23, 43, 48, 77, 204, 218, 83, 233, 237, 48, 212, 161, 115, 42, 243, 51, 82, 197};
		private static int[] Generator60 = {104, 132, 6, 205, 58, 21, 125, 141, 72, 141, 86, 193, 178, 34, 86, 59, 24, 49, 204, 64, 17, 131, 4, 167, 7, 186, 124, 86, 34, 189, 230, 211, 74, 148, 11, 140, 230, 162, 118, 177, 232, 151, 96, 49, 107, 3, 50, 127, 190, 68, 174, 172, 94, 12, 162, 76, 225, 128, 39, 44};
		private static int[] Generator62 = {190, 112, 31, 67, 188, 9, 27, 199, 249, 113, 1, 236, 74, 201, 4, 61, 105, 118, 128, 26, 169, 120, 125, 199, 94, 30, 9, 225, 101, 5, 94, 206, 50, 152, 121, 102, 49, 156, 69, 237, 235, 232, 122, 164, 41, 197, 242, 106, 124, 64, 28, 17, 6, 207, 98, 43, 204, 239, 37, 110, 103, 52};
		private static int[] Generator64 = {193, 10, 255, 58, 128, 183, 115, 140, 153, 147, 91, 197, 219, 221, 220, 142, 28, 120, 21, 164, 147, 6, 204, 40, 230, 182, 14, 121, 48, 143, 77, 228, 81, 85, 43, 162, 16, 195, 163, 35, 149, 154, 35, 132, 100, 100, 51, 176, 11, 161, 134, 208, 132, 244, 176, 192, 221, 232, 171, 125, 155, 228, 242, 245};
		private static int[] Generator66 = {32, 199, 138, 150, 79, 79, 191, 10, 159, 237, 135, 239, 231, 152, 66, 131, 141, 179, 226, 246, 190, 158, 171, 153, 206, 226, 34, 212, 101, 249, 229, 141, 226, 128, 238, 57, 60, 206, 203, 106, 118, 84, 161, 127, 253, 71, 44, 102, 155, 60, 78, 247, 52, 5, 252, 211, 30, 154, 194, 52, 179, 3, 184, 182, 193, 26};
		private static int[] Generator68 = {131, 115, 9, 39, 18, 182, 60, 94, 223, 230, 157, 142, 119, 85, 107, 34, 174, 167, 109, 20, 185, 112, 145, 172, 224, 170, 182, 107, 38, 107, 71, 246, 230, 225, 144, 20, 14, 175, 226, 245, 20, 219, 212, 51, 158, 88, 63, 36, 199, 4, 80, 157, 211, 239, 255, 7, 119, 11, 235, 12, 34, 149, 204, 8, 32, 29, 99, 11};
	}
}

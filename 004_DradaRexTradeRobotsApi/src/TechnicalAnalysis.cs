/*
 * Indicator math over double arrays that treat index 0 as the most recent value, since every
 * window runs from shift toward the array's end. iMAOnArray checks the shifted position and then
 * computes a simple, exponential, smoothed or linear weighted average. The recursive averages
 * start from a simple mean at the oldest full window and roll forward to shift. iStdDevOnArray
 * reuses iMAOnArray, and the lowest and highest helpers return indexes, not values.
 */
using System;

namespace DradaRex.TradeRobots.Api
{
	/// <summary>
	/// Технический Анализ.
	/// </summary>
	public static class TechnicalAnalysis
	{
		/// <summary>
		/// Вычисляется скользящая средняя от значения ячейки индикаторного буфера.
		/// </summary>
		public static double iMAOnArray(double[] array, int ma_period, int ma_shift, MovingAverageMode ma_method, int shift)
		{
			shift += ma_shift;

			if (shift < 0)
				return double.NaN;

			int length = array.Length;
			// The array must be longer than the period and have a full window starting at shift,
			// or the result is NaN.
			if ((length > 0) && (length <= ma_period))
				return double.NaN;
			if (shift > length - ma_period)
				return double.NaN;

			switch (ma_method)
			{
				case MovingAverageMode.SMA:
					return SimpleMA(shift, ma_period, array);
				case MovingAverageMode.EMA:
					{
						// Walks from the oldest element toward shift. SimpleMA stays NaN until g
						// reaches length - period, where it seeds the result, and each newer
						// element is then blended in; for example, period 3 gives alpha 0.5.
						double alpha = 2.0d / (ma_period + 1.0d);
						double result = double.NaN;
						for (int g = length - 1; g >= shift; g--)
						{
							if (double.IsNaN(result))
								result = SimpleMA(g, ma_period, array);
							else
								result = array[g] * alpha + result * (1.0d - alpha);
						}
						return result;
					}
				case MovingAverageMode.SMMA:
					{
						double result = double.NaN;
						// Same seeding as the EMA case, then Wilder smoothing; for example, with
						// period 3, a previous 6 and a new value 3 give (6*2+3)/3 = 5.
						for (int i = length - 1; i >= shift; i--)
						{
							if (double.IsNaN(result))
								result = SimpleMA(i, ma_period, array);
							else
								result = (result * (ma_period - 1) + array[i]) / ma_period;
						}
						return result;
					}
				case MovingAverageMode.LWMA:
					return LinearWeightedMA(shift, ma_period, array);
				default: return double.NaN;
			}
		}

		/// <summary>
		/// Plain mean of array[position] through array[position + period - 1]; for example, {4, 2,
		/// 6, 8} with period 2 and position 1 gives 4. The result is NaN if the window runs past
		/// the end or the period is not positive.
		/// </summary>
		static double SimpleMA(int position, int period, double[] array)
		{
			double result = double.NaN;
			if (position <= (array.Length - period) && period > 0)
			{
				result = 0;
				for (int i = 0; i < period; i++)
					result += array[position + i];
				result /= period;
			}
			return result;
		}

		/// <summary>
		/// The same seed-then-blend exponential average as the EMA case in iMAOnArray.
		/// </summary>
		static double ExponentialMA(int position, int period, double[] array)
		{
			double result = double.NaN;
			double alpha = 2.0D / (period + 1.0D);
			for (int i = array.Length - 1; i >= position; i--)
			{
				if (double.IsNaN(result))
					result = SimpleMA(i, period, array);
				else
					result = array[i] * alpha + result * (1.0D - alpha);

			}
			return result;
		}

		static double LinearWeightedMA(int position, int period, double[] array)
		{
			double result = double.NaN;
			if (position <= (array.Length - period) && period > 0)
			{
				double weightedSum = 0;
				int weight = 0;
				// array[position] gets weight period and the oldest element gets weight 1, divided
				// by period*(period+1)/2; for example, 6, 4, 2 with period 3 give 28/6 ≈ 4.67.
				for (int i = period; i > 0; i--)
				{
					weight = weight + i;
					weightedSum = weightedSum + array[position + i - 1] * ((period + 1) - i);
				}
				result = weightedSum / weight;
			}
			return result;
		}

		public static double iRSIOnArray(double[] array, int period, int shift)
		{
			if (shift < 0)
				return double.NaN;

			int length = array.Length;
			if ((length > 0) && (length <= period))
				return double.NaN;
			if (shift > length - period)
				return double.NaN;

			// Seeds the average gain and loss from the period oldest changes, comparing each
			// element with its older neighbour.
			int z = length - 2;
			double sum_p = 0.0d;
			double sum_n = 0.0d;

			double val_b = array[length - 1];

			for (int i = period - 1; i >= 0; i--)
			{
				double val_a = array[z];
				if (val_a > val_b)
					sum_p += val_a - val_b;
				else
					sum_n += val_b - val_a;

				val_b = val_a;
				z--;
			}
			sum_p = sum_p / period;
			sum_n = sum_n / period;

			// Wilder-smooths both averages over the remaining newer elements down to shift.
			while (z >= shift)
			{
				double val_a = array[z];
				if (val_a > val_b)
				{
					sum_p = (sum_p * (period - 1) + val_a - val_b) / period;
					sum_n = (sum_n * (period - 1)) / period;
				}
				else
				{
					sum_p = (sum_p * (period - 1)) / period;
					sum_n = (sum_n * (period - 1) + val_b - val_a) / period;
				}
				val_b = array[z--];
			}

			if (sum_n == 0)
				return sum_n;
			else
				return 100.0d - 100.0d / (1.0d + sum_p / sum_n);
		}

		public static double iStdDevOnArray(double[] array, int ma_period, int ma_shift, MovingAverageMode ma_method, int shift)
		{
			shift += ma_shift;

			if (shift < 0)
				return double.NaN;

			int length = array.Length;
			if ((length > 0) && (length <= ma_period))
				return double.NaN;
			if (shift > length - ma_period)
				return double.NaN;

			// стандартное отклонение индикатора от скользящего среднего
			double dSumSquares = 0.0;
			// Passes zero because shift already includes ma_shift. The division by ma_period gives
			// the population deviation; for example, 2, 4, 6 with SMA 4 give sqrt(8/3) ≈ 1.63.
			double dAvg = iMAOnArray(array, ma_period, 0, ma_method, shift);
			double dDiff;
			for (int k = 0; k < ma_period; k++)
			{
				dDiff = array[shift + k] - dAvg;
				dSumSquares += dDiff * dDiff;
			}
			return Math.Sqrt(dSumSquares / ma_period);
		}

		/// <summary>
		/// Возвращает индекс наименьшего значения массива среди count элементов, начиная с позиции start.
		/// </summary>
		/// <returns></returns>
		public static int iLowestOnArray(double[] array, int count, int start)
		{
			// Out-of-range indexes are skipped, and a strict comparison keeps the earliest of
			// equal minima; for example, {5, 3, 3, 7} with count 3 and start 1 gives 1.
			int lowestIndex = start;
			double minValue = double.MaxValue;
			for (int i = start; i < (start + count); i++)
			{
				if (i >= 0 && i < array.Length)
				{
					double currValue = array[i];
					if (currValue < minValue)
					{
						lowestIndex = i;
						minValue = currValue;
					}
				}
			}
			return lowestIndex;
		}

		public static int iHighestOnArray(double[] array, int count, int start)
		{
			// Mirrors iLowestOnArray for the maximum, with the same skipping and tie rule.
			int highestIndex = start;
			double maxValue = double.MinValue;
			for (int i = start; i < (start + count); i++)
			{
				if (i >= 0 && i < array.Length)
				{
					double currValue = array[i];
					if (currValue > maxValue)
					{
						highestIndex = i;
						maxValue = currValue;
					}
				}
			}
			return highestIndex;
		}
	}
}

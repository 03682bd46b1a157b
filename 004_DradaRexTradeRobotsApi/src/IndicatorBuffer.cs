/*
 * A sparse, index-addressed series of doubles for an indicator, with a drawing name, style and
 * color. Every write records its index, so a consumer can read GetChangedIndexes, redraw those
 * points, and then call ClearChangedIndexes. Shift moves all values to higher indexes and resets
 * that record. As a MarshalByRefObject, it is passed across application domains by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.TradeRobots.Api
{
    public sealed class IndicatorBuffer : MarshalByRefObject
    {
        /// <summary>
        /// Only written indexes are stored, and any other index reads as NaN.
        /// </summary>
        Dictionary<int, double> _buffer = new Dictionary<int,double>();
        /// <summary>
        /// An index is appended on every write, so repeated writes leave duplicates here.
        /// </summary>
        List<int> _changedIndexes = new List<int>();

        public IndicatorBuffer()
            : base()
        {
            this.Style = BufferStyle.None;
            this.Color = Color.FromRgb(0, 0, 0);
        }

        public double this[int index]
        {
            get 
            {
                if (this._buffer.ContainsKey(index))
                    return this._buffer[index];
                return double.NaN;
            }
            set
            {
                if (this._buffer.ContainsKey(index))
                    this._buffer[index] = value;
                else
                    this._buffer.Add(index, value);
                this._changedIndexes.Add(index);
            }
        }

        public override object InitializeLifetimeService()
        {
            // A null lease gives the remote object an unlimited lifetime instead of a timed one.
            return null;
        }

        public string Name { get; set; }

        public BufferStyle Style { get; set; }

        public Color Color { get; set; }

        public int[] GetChangedIndexes()
        {
            // Distinct drops the repeats and keeps first-write order; for example, writes to 3, 1,
            // 3 give {3, 1}.
            return this._changedIndexes.Distinct().ToArray();
        }

        public void ClearChangedIndexes()
        {
            this._changedIndexes.Clear();
        }

        public void Clear()
        {
            this._buffer.Clear();
            this._changedIndexes.Clear();
        }

        /// <summary>
        /// Renumbers every stored value to key + count; for example, count 1 moves index 0 to 1 and
        /// leaves 0 reading NaN. A zero or negative count does nothing.
        /// </summary>
        public void Shift(int count)
        {
            if (count > 0)
            {
                var currentBuffer = this._buffer.OrderBy(p => p.Key).ToList();
                this._buffer.Clear();
                currentBuffer.ForEach(pair => this._buffer.Add(pair.Key + count, pair.Value));
                this._changedIndexes.Clear();
            }
        }

        public double[] GetArray(int count)
        {
            if (count < 0)
                throw new ArgumentException("count < 0");

            // Indexes that were never written come out as NaN.
            double[] result = new double[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = this[i];
            }
            return result;
        }
    }
}

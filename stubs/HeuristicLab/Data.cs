// Stand-in for HeuristicLab.Data (HeuristicLab's boxed values and ranges), as far as NanoDetect uses it.
using System;

namespace HeuristicLab.Data
{
    [Serializable]
    public class IntValue
    {
        /// <summary>
        /// Setting Value in this stub raises no ValueChanged event and makes no read-only check,
        /// unlike HeuristicLab's value types.
        /// </summary>
        public int Value { get; set; }

        public IntValue(int value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    [Serializable]
    public class DoubleValue
    {
        public double Value { get; set; }

        public DoubleValue(double value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    // A probability kept as a fraction (0.05 = 5 %).
    [Serializable]
    public class PercentValue : DoubleValue
    {
        public PercentValue(double value) : base(value)
        {
        }
    }

    [Serializable]
    public class StringValue
    {
        public string Value { get; set; }

        public StringValue(string value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value;
        }
    }

    // The rows [Start, End).
    [Serializable]
    public class IntRange
    {
        public int Start { get; set; }
        public int End { get; set; }

        public IntRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        public bool Contains(int row)
        {
            return Start <= row && row < End;
        }
    }
}

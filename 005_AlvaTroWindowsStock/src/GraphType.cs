namespace AlvaTro.Windows.Stock {
  /// <summary>
  /// Only Candlestick and Ohlc make the legend show raw prices. Histogram draws a vertical line
  /// from the baseline to each value.
  /// </summary>
  public enum GraphType {
    Line,
    Column,
    Candlestick,
    Ohlc,
    Step,
    StepNoRisers,
    Histogram
  }
}

namespace AlvaTro.Windows.Stock {
  /// <summary>
  /// Only Candlestick and Ohlc make the legend show raw prices.
  /// </summary>
  public enum GraphType {
    Line,
    Column,
    Candlestick,
    Ohlc,
    Step,
    StepNoRisers
  }
}

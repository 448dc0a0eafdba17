/// <summary>
/// Value type grouping four double span ratios, three float zero values and an integer point count.
/// </summary>
public struct CalibrationStruct
{
    public double SpanRatio1R;
    public double SpanRatio2R;
    public double SpanRatio1;
    public double SpanRatio2;
    public float SpanZero1;
    public float SpanZero2;
    public float ZeroOffset;
    public int CalPoints;
}

/*
 * Summary calculations; Sum is 0, the default of an unset field.
 */
namespace Model
{
    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }
}

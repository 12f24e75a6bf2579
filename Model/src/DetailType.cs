/*
 * Selectable detail views; ClientDetailsView is 0, the default of an unset field.
 */
namespace Model
{
    public enum DetailType
    {
        ClientDetailsView, NomineeDetailsView, AccountDetailsView, ExchangeSegmentView, BrokerageDetailsView
    }
}

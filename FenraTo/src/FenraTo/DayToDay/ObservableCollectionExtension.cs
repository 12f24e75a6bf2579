using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FenraTo.DayToDay
{
    /// <summary>Hands a list to a grid as an ObservableCollection (DeliveryRequest, PoaMarginPledgeRequest).</summary>
    internal static class ObservableCollectionExtension
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
        {
            return new ObservableCollection<T>(items);
        }
    }
}

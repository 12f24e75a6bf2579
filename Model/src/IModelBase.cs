/*
 * Contract for models that notify changes, support edit transactions, report validation errors and
 * carry untyped metadata.
 */
using System.ComponentModel;

namespace Model
{
    public interface IModelBase : INotifyPropertyChanged, IEditableObject, IDataErrorInfo
    {
        object Metadata { get; set; }
    }
}

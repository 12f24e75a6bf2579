/*
 * Declares an interface whose implementers provide one parameterless, void SetFocus method.
 */
using System.Windows;

namespace BriroRex {
    public interface IMenuHelper {
        void SetFocus();
    }
}

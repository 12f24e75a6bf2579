/*
 * Names four pressure states; by default numbering Low is 0 and Undefined is 3.
 */
namespace LoaderDemo {

    public enum PressureState {
        Low, Normal, High, Undefined
    }
}

/*
 * Names two temperature states, Low (0) and High (1), by default numbering.
 */
namespace LoaderDemo {
    public enum TemperatureState {
        Low, High
    }
}

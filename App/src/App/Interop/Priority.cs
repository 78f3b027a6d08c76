/*
 * Three priority levels. None is zero, so it is also the default value.
 */
namespace App.Interop {
public enum Priority {
    None = 0,
    Low = 1,
    High = 2
}
}

/*
 * Parameterless delegate that produces and returns a value of type T.
 */
namespace App.Interop {
public delegate T Producer<T>();
}

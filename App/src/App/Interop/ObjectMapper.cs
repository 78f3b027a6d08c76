/*
 * Delegate that turns one object into another and returns the mapped result.
 */
namespace App.Interop {
public delegate object ObjectMapper(object original);
}

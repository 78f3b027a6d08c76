namespace App.Interop {
/// <summary>
/// Converts a TArg into a TResult. The result type parameter is listed first.
/// </summary>
public delegate TResult Transform<TResult, TArg>(TArg arg);
}

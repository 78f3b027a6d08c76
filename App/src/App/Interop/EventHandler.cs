namespace App.Interop {
/// <summary>
/// Event handler with a typed sender and typed arguments.
/// </summary>
public delegate void EventHandler<TSender, TArgs>(TSender sender, TArgs e);
}

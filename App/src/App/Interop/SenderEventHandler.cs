/*
 * Event delegate that passes the raising sender, the original sender and the event arguments.
 */
namespace App.Interop {
public delegate void SenderEventHandler<TSender, TOriginalSender, TArgs>(TSender sender, TOriginalSender originalSender, TArgs e);
}

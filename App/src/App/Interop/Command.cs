/*
 * Navigation and dialog commands with explicit values, from Start (0) through Close (17).
 */
namespace App.Interop {
public enum Command {
    Start = 0,
    Next = 1,
    Previous = 2,
    First = 3,
    Last = 4,
    Skip = 5,
    Pause = 6,
    Resume = 7,
    Reset = 8,
    Undo = 9,
    Redo = 10,
    Cancel = 11,
    Confirm = 12,
    Retry = 13,
    Ignore = 14,
    Abort = 15,
    Finish = 16,
    Close = 17
}
}

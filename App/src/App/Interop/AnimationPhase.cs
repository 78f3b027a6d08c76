/*
 * Lifecycle stages of an animation, numbered from Idle (0) through Completed (4).
 */
namespace App.Interop {
public enum AnimationPhase {
    Idle = 0,
    Starting = 1,
    Running = 2,
    Stopping = 3,
    Completed = 4
}
}

/*
 * Job lifecycle states, numbered from Pending (0) through Done (4).
 */
namespace App.Interop {
public enum JobStatus {
    Pending = 0,
    Queued = 1,
    Running = 2,
    Paused = 3,
    Done = 4
}
}

namespace App.Interop {
/// <summary>
/// Unknown is zero, so a new AccessState reads as Unknown until set.
/// </summary>
public enum AccountStatus {
    Unknown = 0,
    Active = 1,
    Disabled = 2
}
}

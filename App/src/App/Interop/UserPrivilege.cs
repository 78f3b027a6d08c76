namespace App.Interop {
/// <summary>
/// Standard is zero, so a new AccessState holds no elevated privilege.
/// </summary>
public enum UserPrivilege {
    Standard = 0,
    Administrator = 1
}
}

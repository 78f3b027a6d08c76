namespace Common.Animations.Easing {
/// <summary>
/// Фильтр для функции
/// </summary>
public enum EasingMode {
    /// <summary>
/// Обычный ход функции
/// </summary>
    EaseIn,
    /// <summary>
/// Реверсивный ход функции
/// </summary>
    EaseOut,
    /// <summary>
/// Сначала ход функции, потом реверсивный
/// </summary>
    EaseInOut
}
}

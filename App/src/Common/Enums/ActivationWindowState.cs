namespace Common.Enums {
/// <summary>
/// Состояния шторки
/// </summary>
public enum ActivationWindowState {
    /// <summary>
/// По умолчанию, отображается кнопка запуска
/// </summary>
    Default,
    /// <summary>
/// Анимация процесса выполнения
/// </summary>
    Processing,
    /// <summary>
/// Ошибка, некорректный контрольный код
/// </summary>
    ValidationError,
    /// <summary>
/// Программа не найдена
/// </summary>
    Error,
    /// <summary>
/// Все ок, успех, шторка полностью раскрыта
/// </summary>
    Success
}
}

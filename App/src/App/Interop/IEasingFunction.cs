/*
 * Contract that maps an animation progress value to an eased progress value.
 */
namespace App.Interop {
public interface IEasingFunction
{
    double Ease(double progress);
}
}

/*
 * Seven ordered steps with explicit integer values from zero to six.
 */
namespace FolderColorPicker.Common
{
    public enum SequenceStep
    {
        StepZero = 0,
        StepOne = 1,
        StepTwo = 2,
        StepThree = 3,
        StepFour = 4,
        StepFive = 5,
        StepSix = 6,
    }
}

using System.Runtime.CompilerServices;
using Common.Core.Logging;

namespace FolderColorPicker.Common
{
    public sealed class ErrorLogger
    {
        private static readonly ErrorLogger m_current = new ErrorLogger();

        public static ErrorLogger Current => m_current;

        /// <summary>
        /// Writes an error entry naming the member that failed.
        /// </summary>
        public void Log([CallerMemberName] string memberName = null)
        {
            Logger.Log("Error in " + memberName);
        }
    }
}

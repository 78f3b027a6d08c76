/*
 * Holds an account status and a user privilege as a mutable pair, with no checks or change
 * notification, and formats both into one line of text.
 */
using System.Windows;
namespace App.Interop {
    public sealed class AccessState {
        private AccountStatus status;
        private UserPrivilege currentPrivilege;
        
        /// <summary>
        /// Both fields keep their type's default value until the properties are set.
        /// </summary>
        public AccessState() {
        }
        
        public AccountStatus Status {
            get {
                return status;
            }
            set {
                status = value;
            }
        }
        
        public UserPrivilege CurrentPrivilege {
            get {
                return currentPrivilege;
            }
            set {
                currentPrivilege = value;
            }
        }
        
        /// <summary>
        /// Shows the privilege in double quotes and the status without quotes.
        /// </summary>
        public override string ToString() {
            return string.Format("CurrentPrivilege: \"{0}\", Status: {1}", CurrentPrivilege, Status);
        }
    }
}

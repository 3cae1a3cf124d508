using System;
using System.ComponentModel;

namespace DataRecoveryClient
{
    /// <summary>
    /// The completion of the web method a1 (NormeZa.Connection.a1CompletedEventHandler).
    /// </summary>
    public class OperationDetailsEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal OperationDetailsEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }
}

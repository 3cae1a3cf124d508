using System;
using System.ComponentModel;

namespace DataRecoveryClient
{
    /// <summary>
    /// The completion of the web method a (NormeZa.Connection.aCompletedEventHandler).
    /// </summary>
    public class OperationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal OperationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }
}

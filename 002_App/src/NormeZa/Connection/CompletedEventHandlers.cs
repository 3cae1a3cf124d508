using System.CodeDom.Compiler;
using DataRecoveryClient;

namespace NormeZa.Connection
{
    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void a1CompletedEventHandler(object sender, OperationDetailsEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void aCompletedEventHandler(object sender, OperationCompletedEventArgs e);
}

/*
 * SOAP client proxy with one call: a1 sends six strings, an int and a long, and gets back a byte
 * array that travels as base64 in the XML reply.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace NormeZa.Connection
{
    /// <summary>
    /// Client of the licence server's web service (az.asmx), at the address of the setting
    /// normeza32_Connection_az.
    /// </summary>
    [WebServiceBinding(Name = "azSoap", Namespace = "http://tempuri.org/")]
    public class RemoteLookupService : SoapHttpClientProtocol
    {
        public RemoteLookupService()
        {
            // The endpoint is read from application settings when each instance is built, so a
            // changed setting only affects new instances.
            this.Url = global::NtfsRecovery.Settings.Default.normeza32_Connection_az;
        }

        [SoapDocumentMethod("http://tempuri.org/a1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] a1(string value1, string value2, string value3, string value4, int number, long size, string value5, string value6)
        {
            // Invoke serialises the arguments in this order as the wrapped request's elements, so
            // their order must match the service's contract.
            object[] results = this.Invoke("a1", new object[] { value1, value2, value3, value4, number, size, value5, value6 });
            return (byte[])results[0];
        }
    }
}

// Stands in for the licence server's web service proxy, which is not part of the project. There
// is no licence server here: every call is refused.
using System.Net;
using System.Web.Services.Protocols;

namespace dorbevo.Common.HomeServer
{
    public class dorbevoLicenseServer : SoapHttpClientProtocol
    {
        public string GetServerPublicKey()
        {
            throw Refused();
        }

        public byte[] RequestNodeLockedLicense(string clientPublicKey, byte[] licenseRequest)
        {
            throw Refused();
        }

        public bool ReturnNodeLockedLicense(byte[] license)
        {
            throw Refused();
        }

        private static WebException Refused()
        {
            return new WebException("The licence server is not part of the project; the request is refused.", WebExceptionStatus.ConnectFailure);
        }
    }
}

/*
 * SetCertificatePolicy adds a process-wide validation callback that accepts a server certificate
 * only when no SSL policy error is reported; each call adds the handler again.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace RENNOTIA.API.Melrorix.Common
{
    /// <summary>
    /// 默认正式访问
    /// </summary>
    public class CertificateUtils
    {
        public static void SetCertificatePolicy()
        {
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
        }

        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }
    }
}

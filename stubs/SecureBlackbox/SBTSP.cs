// Stand-in for SecureBlackbox (SBTSPClient, SBHTTPTSPClient, SBHTTPSClient, SBTSPCommon), written for this project from its
// callers: RFC 3161 time stamps requested over HTTP and read with BouncyCastle.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Tsp;
using SBX509;

namespace SBTSPClient
{
    public abstract class TElCustomTSPClient
    {
        /// <summary>A time stamp token (DER) over data.</summary>
        internal abstract byte[] Timestamp(byte[] data);
    }
}

namespace SBHTTPSClient
{
    public class TElHTTPSClient
    {
        public string HTTPProxyHost { get; set; }
        public int HTTPProxyPort { get; set; }
        public string HTTPProxyUsername { get; set; }
        public string HTTPProxyPassword { get; set; }
        public bool UseHTTPProxy { get; set; }
        public bool ForceKeepAliveIfConnectionHeaderIsAbsent { get; set; }

        internal IWebProxy Proxy()
        {
            if (!UseHTTPProxy || string.IsNullOrEmpty(HTTPProxyHost))
                return null;
            var proxy = new WebProxy(HTTPProxyHost, HTTPProxyPort);
            if (!string.IsNullOrEmpty(HTTPProxyUsername))
                proxy.Credentials = new NetworkCredential(HTTPProxyUsername, HTTPProxyPassword);
            return proxy;
        }
    }
}

namespace SBHTTPTSPClient
{
    using SBHTTPSClient;
    using SBTSPClient;

    public class TElHTTPTSPClient : TElCustomTSPClient
    {
        /// <summary>The number this project's callers pass for SHA-1; any other number asks for SHA-256.</summary>
        internal const int SHA1Algorithm = 28929;

        public TElHTTPSClient HTTPClient { get; set; }
        public string URL { get; set; }
        public int HashAlgorithm { get; set; }

        /// <summary>
        /// Here the data itself goes in, is hashed with SHA-1 or SHA-256, and the DER token comes
        /// back, with an exception when the server refuses. The library's Timestamp instead takes
        /// an already computed hash and reports the server status and failure info through its
        /// integer result and extra parameters.
        /// </summary>
        internal override byte[] Timestamp(byte[] data)
        {
            bool sha1 = HashAlgorithm == SHA1Algorithm;
            byte[] imprint;
            using (var h = sha1 ? (HashAlgorithm)SHA1.Create() : SHA256.Create())
                imprint = h.ComputeHash(data);
            var generator = new TimeStampRequestGenerator();
            generator.SetCertReq(true);
            var request = generator.Generate(sha1 ? TspAlgorithms.Sha1 : TspAlgorithms.Sha256, imprint, BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            byte[] body = request.GetEncoded();

            var http = (HttpWebRequest)WebRequest.Create(URL);
            http.Method = "POST";
            http.ContentType = "application/timestamp-query";
            http.ContentLength = body.Length;
            var proxy = HTTPClient == null ? null : HTTPClient.Proxy();
            if (proxy != null)
                http.Proxy = proxy;
            using (var s = http.GetRequestStream())
                s.Write(body, 0, body.Length);
            byte[] answer;
            using (var response = http.GetResponse())
            using (var ms = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(ms);
                answer = ms.ToArray();
            }
            var tsResponse = new TimeStampResponse(answer);
            tsResponse.Validate(request);
            if (tsResponse.TimeStampToken == null)
                throw new Exception("Serwer znacznika czasu odmówił: " + tsResponse.GetStatusString());
            return tsResponse.TimeStampToken.GetEncoded();
        }
    }
}

namespace SBTSPCommon
{
    /// <summary>A time stamp token as read from a signature.</summary>
    public class TElClientTSPInfo
    {
        private readonly TimeStampToken token;

        internal TElClientTSPInfo(byte[] encodedToken)
        {
            token = new TimeStampToken(new Org.BouncyCastle.Cms.CmsSignedData(encodedToken));
        }

        /// <summary>Generation time in UTC.</summary>
        public DateTime Time => DateTime.SpecifyKind(token.TimeStampInfo.GenTime, DateTimeKind.Utc);

        internal byte[] MessageImprint => token.TimeStampInfo.GetMessageImprintDigest();

        internal string MessageImprintAlgorithmOID => token.TimeStampInfo.MessageImprintAlgOid;

        /// <summary>The certificate of the time stamping authority carried in the token; an empty one when it carries none.</summary>
        public TElX509Certificate GetSignerCertificate()
        {
            var result = new TElX509Certificate();
            var match = token.GetCertificates("Collection").GetMatches(token.SignerID).Cast<Org.BouncyCastle.X509.X509Certificate>().FirstOrDefault();
            if (match != null)
                result.LoadFromBuffer(match.GetEncoded());
            return result;
        }

        /// <summary>True when the token's signature checks with its own signer certificate.</summary>
        public bool Validate()
        {
            var match = token.GetCertificates("Collection").GetMatches(token.SignerID).Cast<Org.BouncyCastle.X509.X509Certificate>().FirstOrDefault();
            if (match == null)
                return false;
            try
            {
                token.Validate(match);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

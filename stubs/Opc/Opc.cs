// Stand-in for the OPC client library's common types (namespace Opc): a server address, the
// connection's credentials, and the text form of a value.
using System;
using System.Net;

namespace Opc
{
    public class URL
    {
        private Uri m_uri;

        /// <summary>
        /// An address such as "opcda://localhost/Server.Name".
        /// </summary>
        public URL(string i_strUrl)
        {
            m_uri = new Uri(i_strUrl);
        }

        internal string HostName
        {
            get { return m_uri.Host; }
        }

        public override string ToString()
        {
            return m_uri.OriginalString;
        }
    }

    public class ConnectData
    {
        private NetworkCredential m_credential;
        private WebProxy m_proxy;

        /// <summary>
        /// Null credentials and proxy connect as the current user, directly.
        /// </summary>
        public ConnectData(NetworkCredential i_credential, WebProxy i_proxy)
        {
            m_credential = i_credential;
            m_proxy = i_proxy;
        }
    }

    public static class Convert
    {
        public static string ToString(object i_value)
        {
            return (i_value == null) ? "" : i_value.ToString();
        }
    }
}

using System;
using System.IO;
using System.Net;
using System.Text;

namespace Downloader
{
    /// <summary>
    /// Represents a client which queries the status service.
    /// </summary>
    internal sealed class ServiceClient
    {
        /// <summary>
        /// Every query shares this value, so SetEndpoint changes it for all later calls.
        /// </summary>
        private static string mEndpoint = App.Resources.StringTable4.GetString(2041806321);

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceClient"/> class.
        /// </summary>
        public ServiceClient()
        {
        }

        /// <summary>
        /// Gets the address of the service.
        /// </summary>
        internal static string GetEndpoint()
        {
            return mEndpoint;
        }

        /// <summary>
        /// Sets the address of the service.
        /// </summary>
        /// <param name="endpoint">The address.</param>
        internal static void SetEndpoint(string endpoint)
        {
            mEndpoint = endpoint;
        }

        /// <summary>
        /// Queries the status from the service.
        /// </summary>
        /// <param name="current">The current version of the software.</param>
        /// <param name="machineType">Type of the machine, also the expected name of the response root.</param>
        /// <param name="machineNames">The machine names.</param>
        /// <param name="generatedOperationNames">The generated operation names.</param>
        /// <param name="last">if set to <c>true</c> [last].</param>
        /// <param name="first">The first value.</param>
        /// <param name="firstDateStamp">The first date stamp.</param>
        /// <param name="lastDateStamp">The last date stamp.</param>
        /// <param name="documentationUri">The documentation URI.</param>
        /// <param name="level">The subscription level.</param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        internal static ColumnKind QueryStatus(string current, string machineType, string[] machineNames,
            out string generatedOperationNames, out bool last, out int first, out int firstDateStamp,
            out int lastDateStamp, out string documentationUri, string level)
        {
            // The out values get defaults first because they must be assigned on every path that
            // returns normally, including the one through the catch below.
            generatedOperationNames = "NOT VALID";
            last = true;
            documentationUri = null;
            first = 1;
            lastDateStamp = 1;
            firstDateStamp = 1;

            // Default return value
            ColumnKind rv = ColumnKind.Pages;
            // This starts as a value other than OK, so a failure that produces no response still
            // makes the final check throw.
            HttpStatusCode g_CurrentHttpStatusCode = HttpStatusCode.Created;
            string inputData = String.Format(
                @"<?xml version=""1.0"" encoding=""utf-8""?> <text><g_CurrentCurrentReleaseVersionName><![CDATA[{0}]]></g_CurrentCurrentReleaseVersionName><g_MachineTypeName><![CDATA[{1}]]></g_MachineTypeName><g_MachineName>{2}</g_MachineName><g_UserSubscriptionLevel>{3}</g_UserSubscriptionLevel></text>",
                current, machineType, machineNames != null ? String.Join(";", machineNames) : String.Empty, level);

            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] encodedData = encoding.GetBytes(inputData);
            HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(GetEndpoint());

            // Redirects are not followed, so a redirect reply does not count as OK.
            httpWReq.AllowAutoRedirect = false;
            httpWReq.Method = "POST";
            httpWReq.ContentType = "application/x-www-form-urlencoded";
            httpWReq.KeepAlive = false;
            // ASCII encoding gives one byte per character, so this equals encodedData.Length.
            httpWReq.ContentLength = inputData.Length;

            try
            {
                Stream requestStream = httpWReq.GetRequestStream();

                // Write the data to the stream.
                requestStream.Write(encodedData, 0, encodedData.Length);
                requestStream.Close();

                HttpWebResponse httpWResp = (HttpWebResponse)httpWReq.GetResponse();
                Stream responseStream = httpWResp.GetResponseStream();

                byte[] bStatus = new byte[1];
                byte[] bData = new byte[4096];

                {
                    int response;
                    int index = 0;

                    // The first byte is the status and the rest is the document. Reading stops
                    // after 4096 bytes: byte 0 goes to bStatus and bytes 1 to 4095 go to bData[0]
                    // to bData[4094]. Longer replies are cut off, and bData[4095] plus any
                    // unfilled tail stay zero.
                    while ((response = responseStream.ReadByte()) != (-1) &&
                        bData.Length != index)
                    {
                        if (0 == index)
                        {
                            bStatus[0] = (byte)response;
                        }
                        else
                        {
                            bData[index - 1] = (byte)response;
                        }

                        index++;
                    }
                }

                httpWResp.Close();
                g_CurrentHttpStatusCode = httpWResp.StatusCode;

                MemoryStream ms = new MemoryStream(bData);
                ProjectDocument execXml = new ProjectDocument();
                execXml.Import(ms);
                // The reply root must carry the name given in machineType. Anything else throws,
                // and that exception propagates to the caller.
                if (execXml.Root.Name != machineType) throw new Exception("error");

                // update the generated operation names
                generatedOperationNames = execXml.DataString;

                last = execXml.Root.DataBool;
                first = execXml.Root.DataInt1;
                firstDateStamp = execXml.Root.DataInt3;
                lastDateStamp = execXml.Root.DataInt2;
                documentationUri = execXml.Root.DataString2;

                // The status byte is read as one ASCII digit, so '3' becomes ColumnKind value 3. A
                // non-digit makes int.Parse throw.
                string tag = encoding.GetString(bStatus);
                int parsed = int.Parse(tag);
                rv = (ColumnKind)parsed;
            }
            catch (WebException execWebE)
            {
                // A WebException that carries an HTTP response keeps that response's status for
                // the check below. Without a response the initial Created remains.
                HttpWebResponse errorResponse = execWebE.Response as HttpWebResponse;
                if (errorResponse != null)
                    g_CurrentHttpStatusCode = errorResponse.StatusCode;
            }

            // Any status other than OK ends in an exception, even though the out values were
            // already assigned.
            if (g_CurrentHttpStatusCode != HttpStatusCode.OK)
            {
                throw new Exception("Error retrieving the statistic. Error: " + g_CurrentHttpStatusCode.ToString());
            }
            return rv;
        }
    }
}

/*
 * Queries a remote licensing endpoint by HTTP GET for a given email, through two overrides of the
 * SoftwareCheckup base: one calls the register path and the other the update path. Both build the
 * same query string from the escaped email and a fixed token, read the whole UTF-8 body, strip
 * line feeds and return it. They throw a generic exception when the body is empty or the status is
 * not OK.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using QuabeRa.Xtreme.Common.Helper;

namespace KanbanXtreme.UI.Helper
{
    public class KanbanSoftwareCheckup : SoftwareCheckup
    {
        const string token = "YOUR_API_TOKEN";
        const string api = "http://licensing.example/gk324agc9445/kxtreme.php";

        /// <summary>
        /// Percent-encodes the email so characters like '@' or '+' cannot break the query string,
        /// e.g. a+b@x becomes a%2Bb%40x; null passes through and formats as an empty value.
        /// </summary>
        static string EscapeEmail(string email)
        {
            return email == null ? null : Uri.EscapeDataString(email);
        }

        protected override string GetVersion(string email)
        {
            HttpWebRequest request = WebRequest.Create(api + string.Format("/register?email={0}&token={1}", EscapeEmail(email), token)) as HttpWebRequest;
            request.Method = "GET";
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
            // GetResponse usually throws WebException itself on error statuses, so this check
            // mainly catches other non-OK success codes such as 204.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                using (Stream receiveStream = response.GetResponseStream())
                {
                    string payloadString = new StreamReader(receiveStream, Encoding.UTF8).ReadToEnd();
                    if (String.IsNullOrEmpty(payloadString))
                    {
                        throw new Exception("Error connecting to licensing server");
                    }
                    else
                    {
                        // Only line feeds are removed, so a body of "1.2\n" yields "1.2".
                        return payloadString.Replace("\n", "");
                    }

                }
            }
            throw new Exception("Error connecting to licensing server");
        }
        protected override string GetUpdate(string email)
        {
            HttpWebRequest request = WebRequest.Create(api + string.Format("/update?email={0}&token={1}", EscapeEmail(email), token)) as HttpWebRequest;
            request.Method = "GET";
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
            if (response.StatusCode == HttpStatusCode.OK)
            {
                using (Stream receiveStream = response.GetResponseStream())
                {
                    string payloadString = new StreamReader(receiveStream, Encoding.UTF8).ReadToEnd();
                    if (String.IsNullOrEmpty(payloadString))
                    {
                        throw new Exception("Error connecting to licensing server");
                    }
                    else
                    {
                        return payloadString.Replace("\n", "");
                    }

                }
            }
            throw new Exception("Error connecting to licensing server");
        }
    }
}

using System.Net;
using System.IO;

namespace IDCheckerInternalDordevel {
  public class Request {
    // The ID registry's address; a test points it at a registry on this machine.
    static public string Host = "http://db.idregistry.example";

    static private string _get(string url) {
      var responseString = string.Empty;

      var request = (HttpWebRequest)WebRequest.Create(url);
      request.Method = "GET";
      request.Accept = "application/json";
      // Blocking HTTP calls to the ID registry at Host. Get_ID_JSON fetches a bundle's record and
      // passes the response text to TokenInformation.ParseJSON. Post_ID_JSON URL-escapes a JSON
      // document into the query string of a GET and returns the raw response text.
      using (HttpWebResponse response = (HttpWebResponse)request.GetResponse()) {
        using (Stream responseStream = response.GetResponseStream()) {
          using (var reader = new StreamReader(responseStream)) {
            responseString = reader.ReadToEnd();
          }
        }
      }

      return responseString;
    }

    static private string _post(string url, string json) {
      var request = (HttpWebRequest)WebRequest.Create(url);
      request.Method = "POST";

      var response = (HttpWebResponse)request.GetResponse();
      var responseString = string.Empty;
      using (var reader = new StreamReader(response.GetResponseStream())) {
        responseString = reader.ReadToEnd();
      }

      return responseString;
    }
    static public TokenInformation Get_ID_JSON(string bundle) {
      // The bundle is appended without escaping, so it must already be safe to place in a URL.
      string url = (Host + "/query/?bundle=" + bundle);
      return TokenInformation.ParseJSON(Request._get(url));
    }
    static public string Post_ID_JSON(string json) {
      var url = Host + "/query/?json=";
      // Sends the JSON as an encoded GET query string, not through _post.
      return _get(url + System.Uri.EscapeDataString(json));
    }
  }
}

// Stands in for the game's activity server (http://app.activity-server.example:9448 in ActivityOnlineCtl),
// which is not rebuilt. A plain HTTP/1.1 loop on 127.0.0.1 (port 9448, or the first argument, or env
// ACTIVITY_SERVER_PORT; 0 picks a free one, printed at start). The game reaches it as an HTTP proxy
// (http_proxy=http://127.0.0.1:9448), so both proxy-form and origin-form request targets are accepted.
// Each reply has exactly the keys the game's code reads for that act, computed from the request and from
// what this user (IMEI, else IMSI, else MAC) posted before; any other request gets a JSON echo of itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

static class Program
{
    // Prize slots of a wheel / egg activity; AwardID is a slot index.
    const int PrizeSlots = 8;

    class Award { public string Activity; public int Id; public bool Exchanged; }

    static readonly object Gate = new object();
    static readonly Dictionary<string, List<Award>> AwardsByUser = new Dictionary<string, List<Award>>();
    static readonly List<Dictionary<string, string>> Complaints = new List<Dictionary<string, string>>();
    static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static int Main(string[] args)
    {
        int port = 9448;
        string arg = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("ACTIVITY_SERVER_PORT");
        if (!string.IsNullOrEmpty(arg) && !int.TryParse(arg, out port))
        {
            Console.Error.WriteLine("usage: ActivityServer [PORT]");
            return 2;
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("ActivityServer listening on http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Task.Run(() => Serve(client));
        }
    }

    // ---------------------------------------------------------------- HTTP/1.1
    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream net = client.GetStream())
        using (BufferedStream input = new BufferedStream(net))
        {
            try
            {
                while (true)
                {
                    string requestLine = ReadLine(input);
                    while (requestLine == "") requestLine = ReadLine(input);
                    if (requestLine == null) return;
                    string[] parts = requestLine.Split(' ');
                    if (parts.Length != 3) return;
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (string line = ReadLine(input); line != ""; line = ReadLine(input))
                    {
                        if (line == null) return;
                        int colon = line.IndexOf(':');
                        if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }
                    string body = Encoding.UTF8.GetString(ReadBody(input, headers));

                    int status = 200;
                    string json;
                    if (parts[0] == "CONNECT") { status = 501; json = "{}"; }   // no tunnelling (the game's URLs are plain http)
                    else json = Handle(parts[0], parts[1], body);

                    string connection;
                    bool close = parts[2] == "HTTP/1.0"
                        || (headers.TryGetValue("Connection", out connection) && connection.Equals("close", StringComparison.OrdinalIgnoreCase))
                        || (headers.TryGetValue("Proxy-Connection", out connection) && connection.Equals("close", StringComparison.OrdinalIgnoreCase));
                    byte[] payload = Encoding.UTF8.GetBytes(json);
                    string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Implemented") + "\r\n"
                        + "Content-Type: application/json; charset=utf-8\r\n"
                        + "Content-Length: " + payload.Length + "\r\n"
                        + "Connection: " + (close ? "close" : "keep-alive") + "\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    net.Write(headBytes, 0, headBytes.Length);
                    net.Write(payload, 0, payload.Length);
                    if (close) return;
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
        }
    }

    static string ReadLine(Stream s)
    {
        List<byte> bytes = new List<byte>();
        for (int b = s.ReadByte(); b != '\n'; b = s.ReadByte())
        {
            if (b < 0) return bytes.Count == 0 ? null : Encoding.UTF8.GetString(bytes.ToArray());
            if (b != '\r') bytes.Add((byte)b);
        }
        return Encoding.UTF8.GetString(bytes.ToArray());
    }

    static byte[] ReadBody(Stream s, Dictionary<string, string> headers)
    {
        string value;
        MemoryStream body = new MemoryStream();
        if (headers.TryGetValue("Transfer-Encoding", out value) && value.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
        {
            while (true)
            {
                string sizeLine = ReadLine(s) ?? "0";
                int size = Convert.ToInt32(sizeLine.Split(';')[0].Trim(), 16);
                if (size == 0) { while (!string.IsNullOrEmpty(ReadLine(s))) { } break; }   // trailers
                CopyExactly(s, body, size);
                ReadLine(s);
            }
        }
        else if (headers.TryGetValue("Content-Length", out value))
        {
            CopyExactly(s, body, int.Parse(value));
        }
        return body.ToArray();
    }

    static void CopyExactly(Stream from, Stream to, int count)
    {
        byte[] buffer = new byte[8192];
        while (count > 0)
        {
            int n = from.Read(buffer, 0, Math.Min(buffer.Length, count));
            if (n <= 0) throw new IOException("connection closed inside the body");
            to.Write(buffer, 0, n);
            count -= n;
        }
    }

    // ---------------------------------------------------------------- routes
    static string Handle(string method, string target, string body)
    {
        string path = target, query = "";
        Uri uri;
        if (!target.StartsWith("/") && Uri.TryCreate(target, UriKind.Absolute, out uri))   // proxy form
        {
            path = uri.AbsolutePath;
            query = uri.Query.TrimStart('?');
        }
        else if (target.IndexOf('?') >= 0)
        {
            path = target.Substring(0, target.IndexOf('?'));
            query = target.Substring(target.IndexOf('?') + 1);
        }
        Dictionary<string, string> queryParams = ParseQuery(query);
        string act;
        queryParams.TryGetValue("act", out act);

        string reply = null;
        if (method == "POST" && path == "/act/award.php" && act != null)
            reply = Act(act, ParseFields(body));
        else if (method == "POST" && path == "/complain/index.php")
            reply = Complain(ParseFields(body));
        if (reply == null)
            reply = ToJson(new Dictionary<string, object> { { "method", method }, { "path", path }, { "query", queryParams }, { "body", body } });
        Console.WriteLine(method + " " + path + (query == "" ? "" : "?" + query) + " " + body + " -> " + reply);
        return reply;
    }

    static string Act(string act, Dictionary<string, string> f)
    {
        string user = UserOf(f);
        string activity = Field(f, "ActivityType");
        lock (Gate)
        {
            List<Award> awards;
            if (!AwardsByUser.TryGetValue(user, out awards)) AwardsByUser[user] = awards = new List<Award>();
            switch (act)
            {
                case "status":      // -> b_ActivityEnabled: an activity was named
                    return ToJson(new Dictionary<string, object> { { "ActivityEnabled", activity != "" } });

                case "click":       // -> i_UserEnabled, l_Probability: weights (sum 100) over the slots this user has not won yet
                case "eggsclick":
                {
                    HashSet<int> won = new HashSet<int>(awards.Where(a => a.Activity == activity).Select(a => a.Id));
                    List<int> open = Enumerable.Range(0, PrizeSlots).Where(i => !won.Contains(i)).ToList();
                    int[] weights = new int[PrizeSlots];
                    for (int k = 0; k < open.Count; k++) weights[open[k]] = 100 / open.Count + (k < 100 % open.Count ? 1 : 0);
                    return ToJson(new Dictionary<string, object> { { "UserEnabled", open.Count > 0 ? 1 : 0 }, { "Probability", weights } });
                }

                case "getAward":    // -> b_SaveSuccessful: the posted AwardID is recorded for this user (-1 = no award)
                case "getEggsAward":
                {
                    int id;
                    bool saved = int.TryParse(Field(f, "AwardID"), out id) && id >= 0;
                    if (saved) awards.Add(new Award { Activity = activity, Id = id });
                    return ToJson(new Dictionary<string, object> { { "SaveSuccessful", saved } });
                }

                case "exchange":    // -> b_Successful, s_AwardPrize, i_isGoods: claims a recorded, unclaimed award
                {
                    int id;
                    int.TryParse(Field(f, "AwardID"), out id);
                    Award award = awards.FirstOrDefault(a => a.Activity == activity && a.Id == id && !a.Exchanged);
                    if (award != null) award.Exchanged = true;
                    return ToJson(new Dictionary<string, object> {
                        { "Successful", award != null },
                        { "AwardPrize", award != null ? activity + " prize " + id : "" },
                        { "isGoods", Field(f, "Address") != "" ? 1 : 0 } });   // goods are posted to the address sent
                }

                case "clean":       // -> i_clean, s_sumPrice: clears this user's awards (of the activity, if named)
                {
                    int removed = awards.RemoveAll(a => activity == "" || a.Activity == activity);
                    return ToJson(new Dictionary<string, object> { { "clean", removed > 0 ? 1 : 0 }, { "sumPrice", removed.ToString() } });
                }

                case "query":       // the game reads no key of this reply
                    return "{}";

                case "getCode":     // -> s_status, s_code: a redeem code made from the user and the posted awardCode
                {
                    string awardCode = Field(f, "awardCode");
                    if (awardCode == "") return ToJson(new Dictionary<string, object> { { "status", "0" }, { "code", "" } });
                    byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(user + "|" + awardCode + "|" + Field(f, "channelid")));
                    return ToJson(new Dictionary<string, object> { { "status", "1" }, { "code", "SEH" + Convert.ToHexString(hash, 0, 5) } });
                }
            }
        }
        return null;   // unknown act: echoed
    }

    static string Complain(Dictionary<string, string> f)
    {
        lock (Gate) Complaints.Add(f);   // kept; the game reads no key of the reply
        return "{}";
    }

    // ---------------------------------------------------------------- helpers
    static string UserOf(Dictionary<string, string> f)
    {
        foreach (string key in new[] { "IMEI", "imei", "IMSI", "MAC" })
            if (Field(f, key) != "") return Field(f, key);
        return "anonymous";
    }

    static string Field(Dictionary<string, string> f, string key)
    {
        string value;
        return f.TryGetValue(key, out value) && value != null ? value : "";
    }

    // The game posts a flat JSON object; anything else counts as no fields.
    static Dictionary<string, string> ParseFields(string body)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(body))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) return fields;
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    fields[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
                        : p.Value.ValueKind == JsonValueKind.Null ? "" : p.Value.GetRawText();
            }
        }
        catch (JsonException) { }
        return fields;
    }

    static Dictionary<string, string> ParseQuery(string query)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        foreach (string pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
            result[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
        }
        return result;
    }

    static string ToJson(object value) { return JsonSerializer.Serialize(value, JsonOptions); }
}
